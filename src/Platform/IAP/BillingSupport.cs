namespace elbeRo.Platform.IAP
{
	public enum BillingSupport
	{
		Unknow,
		Pending,
		Yes,
		No
	}
}
