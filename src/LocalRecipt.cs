
/// <summary>
/// A purchase receipt kept on the device (PlayerPrefs) until the server has verified it.
/// </summary>
public class LocalRecipt
{
	public string orderId;
	public string productId;
	public string price;
	public string originalJson;
	public string signature;
	public StoreItemID itmeID;

	public LocalRecipt(string _orderId, string _productId, string _price, string _originalJson, string _signature, StoreItemID _itmeID)
	{
		orderId = _orderId;
		productId = _productId;
		price = _price;
		originalJson = _originalJson;
		signature = _signature;
		itmeID = _itmeID;
	}
}
