/*
 * A plain value type carrying one in-app purchase item's store strings; its constructor copies its
 * five arguments into the same-named public fields.
 */
namespace elbeRo.Platform.IAP
{
	public struct IAPData
	{
		public string title;
		public string description;
		public string price;
		public string priceValue;
		public string currencyCode;


		public IAPData( string title, string description, string price, string priceValue, string currencyCode )
		{
			this.title = title;
			this.description = description;
			this.price = price;
			this.priceValue = priceValue;
			this.currencyCode = currencyCode;
		}
	}
}
