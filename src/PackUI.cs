/*
 * Tracks one pack's buy state and price display. On click it hands its ID, buy type and price to
 * the linked SearchUnit, which then attempts the purchase.
 */
using UnityEngine;

/// <summary>
///  <pre>
/// 유닛 셋을 구매하기 위한 버튼으로 동작하는 클래스.
///  </pre>
/// </summary>
public class PackUI : MonoBehaviour
{
    public SearchID ID;
    public Buytype type;
    public int price;
    public int count;
    
    public SearchUnit _searchUnit;

    public bool bcanbuy;
    public bool bselect;

    public Collider buy_collider;
    public UISprite cantbuy_background;
    public UISprite buy_background;
    public UILabel serachprice_label;

    public void Rebuild()
    {
        if(bcanbuy)
        {
            cantbuy_background.alpha = 0f;

            if(bselect)
            {
                buy_background.alpha = 1.0f;
            }
            else
            {
                buy_background.alpha = 0.5f;
            }            
        }
        else
        {
            // When the pack can't be bought only the blocking background is raised; buy_background
            // keeps its previous alpha.
            cantbuy_background.alpha = 0.5f;
        }

        if(type == Buytype.gameGold)
        {
            serachprice_label.alpha = 1.0f;
            serachprice_label.text = price.ToString();
        }
        else if(type == Buytype.CashItem)
        {
            serachprice_label.alpha = 1.0f;
            serachprice_label.text = price.ToString();
        }
        else if(type == Buytype.HonorPoint)
        {
            serachprice_label.alpha = 1.0f;            
            // Honor point packs show count instead of price.
            serachprice_label.text = count.ToString();
        }
    }
    
    public void OnBuy()
    {
        // A pack that is already selected ignores further clicks.
        if(bselect)
        {
            return;            
        }

        // count is not copied; SearchUnit gets only ID, type and price before Try_Buy.
        _searchUnit._SelectSearchID = ID;
        _searchUnit._SelectBuyType = type;
        _searchUnit._SelectPrice = price;
        
        _searchUnit.Try_Buy();    
    }
}
