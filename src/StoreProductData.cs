/*
 * A plain record for one store product: the constructor copies its six arguments into the public
 * fields one to one, in the same order.
 */
using UnityEngine;

public class StoreProductData
{
    public StoreItemID itemID;
    public int price;
    public int charge;
    public int addcharge;
    public Buytype buytype;
    public bool bsale;

    public StoreProductData(StoreItemID _itemID , int _price , int _charge , int _addcharge, Buytype _buytype, bool _bsale)
    {
        itemID = _itemID;
        price = _price;
        charge = _charge;
        addcharge = _addcharge;
        buytype = _buytype;
        bsale = _bsale;
    }

}
