/*
 * Keeps an ordered list of base notices and adds each ID at most once, in a fixed order: Search
 * first, then Machine, then Exam, then other IDs in the order they arrive. Adding or removing a
 * notice changes NoticeList and then calls ListManager.Rebuild, so ListManager must be set before
 * either call changes the list. Init registers the first instance as the shared static one.
 * CanExam reads another manager's notice list, not this one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class NoticeListsMain
{
	/// <summary>
	/// Backing field for the instance property, set only by Init.
	/// </summary>
	private static NoticeListsMain Instance = null;

    public NoticeListManagerMain ListManager;
    public List<NoticeMain> NoticeList = new List<NoticeMain>();
    public int NoticeCount;

    public static NoticeListsMain instance
    {
        get
        {
            return NoticeListsMain.Instance;
        }
    }

    // Use this for initialization
    public void Init()
    {
        // Only the first instance to call Init is registered, and later calls leave it in place.
        if (NoticeListsMain.Instance == null)
        {
            NoticeListsMain.Instance = this;
        }
    }

    public void AddBaseNotice(BaseNoticeID _ID)
    {
        // The loop keeps the index of the last match, and -1 means the ID is absent, so a
        // duplicate add changes nothing and skips the rebuild.
        int num = -1;
        for (int i = 0; i < this.NoticeList.Count; i++)
        {
            if (this.NoticeList[i].ID == _ID)
            {
                num = i;
            }
        }
        if (num == -1)
        {
            NoticeMain noticeMain = new NoticeMain(NoticeType.Base);
            noticeMain.Set_BaseNotice_ID(_ID);
            // A Search notice goes to the front, and the existing notices keep their order behind
            // it.
            if (_ID == BaseNoticeID.Search)
            {
                List<NoticeMain> list = new List<NoticeMain>(this.NoticeList);
                this.NoticeList.Clear();
                this.NoticeList.Add(noticeMain);
                foreach (NoticeMain item in list)
                {
                    this.NoticeList.Add(item);
                }
            }
            else if (_ID == BaseNoticeID.Machine)
            {
                // A Machine notice goes after Search if Search is present, and the other notices
                // follow. For example, [Other, Search] becomes [Search, Machine, Other].
                List<NoticeMain> list2 = new List<NoticeMain>(this.NoticeList);
                this.NoticeList.Clear();
                foreach (NoticeMain item2 in list2)
                {
                    if (item2.ID == BaseNoticeID.Search)
                    {
                        this.NoticeList.Add(item2);
                        break;
                    }
                }
                this.NoticeList.Add(noticeMain);
                foreach (NoticeMain item3 in list2)
                {
                    if (item3.ID != BaseNoticeID.Search)
                    {
                        this.NoticeList.Add(item3);
                    }
                }
            }
            else if (_ID == BaseNoticeID.Exam)
            {
                // An Exam notice goes after Search and Machine, whichever of them exist, and the
                // remaining notices keep their relative order.
                List<NoticeMain> list3 = new List<NoticeMain>(this.NoticeList);
                this.NoticeList.Clear();
                foreach (NoticeMain item4 in list3)
                {
                    if (item4.ID == BaseNoticeID.Search)
                    {
                        this.NoticeList.Add(item4);
                        break;
                    }
                }
                foreach (NoticeMain item5 in list3)
                {
                    if (item5.ID == BaseNoticeID.Machine)
                    {
                        this.NoticeList.Add(item5);
                        break;
                    }
                }
                this.NoticeList.Add(noticeMain);
                foreach (NoticeMain item6 in list3)
                {
                    if (item6.ID != BaseNoticeID.Search)
                    {
                        if (item6.ID != BaseNoticeID.Machine)
                        {
                            this.NoticeList.Add(item6);
                        }
                    }
                }
            }
            else
            {
                // Any other ID is appended at the end.
                this.NoticeList.Add(noticeMain);
            }
            // Rebuild runs only when a notice was actually added.
            this.ListManager.Rebuild();
        }
    }

    public bool Check_BaseNotice(BaseNoticeID _ID)
    {
        for (int i = 0; i < this.NoticeList.Count; i++)
        {
            if (this.NoticeList[i].ID == _ID)
            {
                return true;
            }
        }
        return false;
    }

    public void RemoveBaseNotice(BaseNoticeID _ID)
    {
        int num = -1;
        // Only the first match is removed, and because AddBaseNotice blocks duplicates there is at
        // most one.
        for (int i = 0; i < this.NoticeList.Count; i++)
        {
            if (this.NoticeList[i].ID == _ID)
            {
                num = i;
                break;
            }
        }
        if (num > -1)
        {
            this.NoticeList.RemoveAt(num);
            this.ListManager.Rebuild();
        }
    }

    public void RemoveBaseNotice_Invasion(BaseNoticeID _ID)
    {
        // The body matches RemoveBaseNotice: it removes the first match and rebuilds only if a
        // notice was found.
        int num = -1;
        for (int i = 0; i < this.NoticeList.Count; i++)
        {
            if (this.NoticeList[i].ID == _ID)
            {
                num = i;
                break;
            }
        }
        if (num > -1)
        {
            this.NoticeList.RemoveAt(num);
            this.ListManager.Rebuild();
        }
    }

    public bool CanExam(CharactorUI unitUI)
    {
        // Returns false unless the unit has a WholeIdx of at least 0, both managers exist, and the
        // current scene is MainScene.
        if (unitUI.WholeIdx > -1 && NoticeListManager.instance != null && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.MainScene)
        {
            int num = -1;
            // This list holds Notice objects from NoticeListManager.instance, not this class's
            // NoticeList.
            List<Notice> noticeList = NoticeListManager.instance.noticLists.NoticeList;
            for (int i = 0; i < noticeList.Count; i++)
            {
                if (noticeList[i].ExamNotice_WholeIdx == unitUI.WholeIdx)
                {
                    num = i;
                    break;
                }
            }
            // Returns true only when no notice in that list has ExamNotice_WholeIdx equal to this
            // unit's WholeIdx.
            if (num == -1)
            {
                return true;
            }
            return false;
        }
        return false;
    }
}
