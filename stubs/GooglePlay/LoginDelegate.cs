// Stand-in for the Google Play Games Services wrapper's sign-in callback type.
public delegate void LoginDelegate(bool result);
