/*
 * Base component that every debuff here extends, holding the unit it affects, the unit that cast
 * it and its id. SetDebuffOwner moves the debuff's GameObject under the owner, so it follows that
 * unit. Subclasses override the empty lifecycle hooks, usually in the order Activate, then
 * DebuffUpdate on each owner tick, then Destroy, which calls DeActivate. The icon helpers keep the
 * owner's buffsUIList in step with the debuff, marking each entry with the owner's running
 * StaticCount.
 */
using UnityEngine;

public class DebuffBase : MonoBehaviour
{
    protected BaseUnit		debuffOwner;
    protected BaseUnit		debuffCaster;
    public bool				bDestroy=false;
    protected EDebuffID		debuffID;
    public EDebuffID   DEBUFFID { get{return debuffID;}}
    public void	SetDebuffOwner(BaseUnit _unit)
    {
        debuffOwner = _unit;
        // The owner must be non-null here, because its transform is read at once.
        this.transform.parent = debuffOwner.transform;
    }
    public void	SetDebuffCaster(BaseUnit _unit)
    {
        debuffCaster = _unit;
    }
    public virtual void DebuffUpdate(float dTime)
    {}
    public virtual void AssignEvents()
    {
    }
    public virtual void UnAssignEvents()
    {
    }
    public virtual void Activate()
    {
    }
    public virtual void DeActivate()
    {
    }
    public virtual void Destroy()
    {
    }
    //----------------------------------------
    //		Debuff UI
    //----------------------------------------
    public void Add_DeBuffIcon()
    {
        if(debuffOwner != null)
        {
            BuffUIData buffData = new BuffUIData();
            // The entry takes the owner's current counter value, and the counter is raised only
            // after a successful add, so each added entry gets its own number.
            buffData.StaticCount = debuffOwner.buffsUIStaticCount;
            // Debuff icon ids sit 1000 above the debuff id. For example, a debuff id of 3 maps to
            // icon id 1003.
            buffData.buffuiID = (BuffUIID)(1000+(int)debuffID);
            bool bIsAlreadyIn = false;
            // An entry whose StaticCount matches the new entry's counts as a duplicate, and in
            // that case nothing is added and the counter is not advanced.
            foreach(BuffUIData data in debuffOwner.buffsUIList)
            {
                if(data.StaticCount == buffData.StaticCount) { bIsAlreadyIn = true; break; }
            }
            if(!bIsAlreadyIn)
            {
                debuffOwner.buffsUIList.Add(buffData);
                debuffOwner.buffsUIStaticCount++;
            }
        }
    }
    public void Remove_DeBuffIcon()
    {
        if(debuffOwner != null)
        {
            // The minimum starts at the counter, so only entries numbered below it can match. The
            // loop keeps the oldest entry with this debuff's icon id. For example, if entries for
            // icon 1003 have counts 2 and 5 and the counter is 7, the entry with count 2 is
            // chosen.
            int minStaticCount = debuffOwner.buffsUIStaticCount;
            bool bRemoveIn = false;
            int removeidx = 0;
            for(int i=0; i<debuffOwner.buffsUIList.Count; ++i)
            {
                Debug.Log(debuffOwner.buffsUIList[i].buffuiID.ToString()+" == "+((BuffUIID)(1000+(int)debuffID)).ToString()
                          +"\n"+debuffOwner.buffsUIList[i].StaticCount.ToString()+" < "+minStaticCount.ToString());
                if( ((int)debuffOwner.buffsUIList[i].buffuiID == 1000+(int)debuffID)
                   && (debuffOwner.buffsUIList[i].StaticCount < minStaticCount) )
                {
                    minStaticCount = debuffOwner.buffsUIList[i].StaticCount;
                    bRemoveIn = true;
                    removeidx = i;
                }
            }
            // At most one icon is removed per call, and nothing happens if no entry matches.
            if(bRemoveIn)
            {
                Debug.Log("Remove_DeBuffIcon : "+debuffOwner.buffsUIList[removeidx].buffuiID.ToString());
                debuffOwner.buffsUIList.RemoveAt(removeidx);
            }
        }
    }
}
