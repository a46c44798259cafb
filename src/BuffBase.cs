/*
 * Keeps the shared timer and owner bookkeeping for effects attached to units. A caller sets the
 * owner with SetBuffOwner and then calls the virtual Activate. Subclasses subscribe BuffUpdate to
 * the owner's update delegate; it adds up time while active, flags the buff once lifeTime is
 * reached, and calls the virtual Destroy on the next update. Add_BuffIcon and Remove_BuffIcon keep
 * the owner's icon list in step, numbering entries with the owner's counter.
 */
using UnityEngine;

public class BuffBase : MonoBehaviour
{
  protected bool bActive;
  public BaseUnit skillOwner;
  protected BaseUnit buffOwner;
  protected float elapsedTime;
  public float lifeTime;
  [System.NonSerialized]
  public bool bDestroy;
  protected EBuffID buffID;

  /// <summary>
  /// Subclasses read buffOwner in Activate, so this must run first; parenting makes the buff object
  /// follow the unit.
  /// </summary>
  public void SetBuffOwner(BaseUnit unit)
  {
    buffOwner = unit;
    transform.localPosition = buffOwner.transform.localPosition;
    transform.parent = buffOwner.transform;
  }

  public EBuffID BUFFID
  {
    get { return buffID; }
  }

  public virtual void BuffUpdate(float dTime)
  {
    // A lifeTime of -1 skips all timing, including the bDestroy check, so such a buff never ends
    // here.
    if (lifeTime == -1f)
      return;

    if (bDestroy)
      Destroy();

    if (bActive)
    {
      elapsedTime += dTime;
      // Example: with lifeTime 5 and 0.1 s steps, removal is flagged once elapsedTime reaches 5,
      // and Destroy runs on the following call.
      if (elapsedTime >= lifeTime)
      {
        bActive = false;
        bDestroy = true;
      }
    }
  }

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

  public void Add_BuffIcon()
  {
    if (buffOwner != null)
    {
      BuffUIData uiData = new BuffUIData();
      uiData.StaticCount = buffOwner.buffsUIStaticCount;
      uiData.buffuiID = (BuffUIID)buffID;

      bool bExists = false;
      // An entry already numbered with the current counter blocks the add; otherwise the icon
      // takes the counter value and the counter is bumped, e.g. 3 becomes 4.
      foreach (BuffUIData existing in buffOwner.buffsUIList)
      {
        if (existing.StaticCount == uiData.StaticCount)
        {
          bExists = true;
          break;
        }
      }

      if (!bExists)
      {
        buffOwner.buffsUIList.Add(uiData);
        buffOwner.buffsUIStaticCount++;
      }
    }
  }

  public void Remove_BuffIcon()
  {
    if (buffOwner != null)
    {
      int lowestCount = buffOwner.buffsUIStaticCount;
      bool bFound = false;
      int foundIndex = 0;

      for (int i = 0; i < buffOwner.buffsUIList.Count; i++)
      {
        // Finds the smallest number below the counter with this buff's ID, i.e. the earliest such
        // icon; entries (X,1), (Y,2), (X,3) remove index 0 for X.
        if ((int)buffOwner.buffsUIList[i].buffuiID == (int)buffID && buffOwner.buffsUIList[i].StaticCount < lowestCount)
        {
          lowestCount = buffOwner.buffsUIList[i].StaticCount;
          bFound = true;
          foundIndex = i;
        }
      }

      if (bFound)
        buffOwner.buffsUIList.RemoveAt(foundIndex);
    }
  }
}
