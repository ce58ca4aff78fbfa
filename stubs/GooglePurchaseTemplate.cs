// Stand-in for the Android billing plugin's purchase record; the game only passes it around.
public class GooglePurchaseTemplate { }
