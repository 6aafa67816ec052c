/// <summary>
/// A single SponsorPay activity: showUnlock.
/// </summary>
public enum SponsorPayActivity
{
	showUnlock
}
