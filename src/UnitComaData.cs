/*
 * Pairs a search place with a rarity, both given to the constructor.
 */
using UnityEngine;

public class UnitComaData 
{
    public SearchPlaceID searchPlaceID;
    public Rarity rarity;

    public UnitComaData(SearchPlaceID _searchPlaceID, Rarity _rarity)
    {
        searchPlaceID = _searchPlaceID;
        rarity = _rarity;
    }
}
