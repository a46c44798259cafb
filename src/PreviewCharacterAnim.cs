/*
 * Plays preview animations for a unit and handles animation events. Before each cross-fade, every
 * particle event tied to that clip is re-enabled. Sound events play the unit's clip at EventID
 * when EventID is below the list count.
 */
using UnityEngine;

public class PreviewCharacterAnim : MonoBehaviour {
    private EUnitID unitID;

    public void CrossFadeAnim_NotBattle(string anim) // 누운거 펴지는거하고안퍼진거하고 따로 해줘야함
    {
        AnimEventReset(anim);//앞에서 걍 바꿔버려서 오류가 났었음,
        if(this.animation[anim] != null)
            this.animation.CrossFade(anim, 0.05f);
    }

    public virtual void AnimEventSound(int EventID)
    {
        UnitInfo ANI_unitInfo = ClGlobal.GetUnitInfo(unitID);

        if (EventID < ANI_unitInfo.animEventSounds.Count)
        {
            SoundEventInfo SE_info = ANI_unitInfo.animEventSounds[EventID];
            this.audio.PlayOneShot(SE_info.clip);
        }
    }

    public virtual void AnimEventParticle(int EventID)
    {
    }
    public void AnimEventReset(string anim_name)
    {
        UnitInfo ANI_unitInfo = ClGlobal.GetUnitInfo(unitID);
        foreach (ParticleEventInfo PE_Info in ANI_unitInfo.animEventParticles)
        {
            if(PE_Info.ani == anim_name)
            {
                PE_Info.bEnable = true;
            }
        }
    }
}
