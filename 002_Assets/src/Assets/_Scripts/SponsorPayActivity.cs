public enum SponsorPayActivity
{
	showUnlock
}
