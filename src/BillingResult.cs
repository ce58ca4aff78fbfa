/*
 * Wraps a billing response code and message, plus an optional purchase; code zero is success and
 * any other code is failure.
 */
using UnityEngine;

public class BillingResult {
		int _response;
		string _message;

		GooglePurchaseTemplate _purchase = null;

		/// <summary>
		/// Chains to the two-argument constructor, then attaches the purchase, which otherwise
		/// stays null.
		/// </summary>
		public BillingResult(int code, string msg, GooglePurchaseTemplate p) 
			: this(code, msg){
			_purchase = p;
		}

		public BillingResult(int code, string msg) {
			_response = code;
			_message = msg;
		}


		public GooglePurchaseTemplate purchase { get {return _purchase;}}
		public int response{   get{return _response;} }
		public string message{   get{return _message;} }

		public bool isSuccess{
			get{
				return (_response == 0  );
			}	
		}
		
		public bool isFailure{
			get{
				return !isSuccess;
			}
		}
	}
