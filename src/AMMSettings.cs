/// <summary>
/// Hard code some global values here. This function is intended to encapsulate all your mediation data
/// in one place. 
/// </summary>
public class AMMSettings
{

  /// <summary>
  /// The Version Number. This is an arbitrary value. It should identify the different combinations
  /// of SDK version numbers that are included in the package. Package users can use this value
  /// to identify different releases if needed.
  /// </summary>
  public const string VERSION_NUMBER = "1.4";
}
