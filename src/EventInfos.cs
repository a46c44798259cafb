/*
 * Defines records for events tied to a point in an animation, each holding the animation name and
 * a time. UnitInfo collects these records per unit, in one list per event kind. Its helper methods
 * build a record and append it, so each list keeps call order, is never sorted by time and keeps
 * duplicates. Sound records load their clip when built, and particle records name their effect
 * either by an object string or by an EEffectID.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of every event record. ani and time are stored without checks, so an empty name or a
/// negative time is kept as given.
/// </summary>
public class AnimEventInfo {
    public string ani;
    public float time;

    public AnimEventInfo(string ani, float time) {
        this.ani = ani;
        this.time = time;
    }
}

public class SoundEventInfo : AnimEventInfo {
    public AudioClip clip;

    public SoundEventInfo(string ani, float time, string clip)
        : base(ani, time) {
        // Loads the clip when the record is built, so each SoundEvt call performs a load. A path
        // with no asset leaves clip null, and an asset of another type makes the cast throw.
        this.clip = (AudioClip)Resources.Load(clip);
    }
}

public class BaseAttackEventInfo : AnimEventInfo { public int param; public BaseAttackEventInfo(string ani, float time, int param) : base(ani, time) { this.param = param; } }
public class AnimEndEventInfo : AnimEventInfo { public int param; public AnimEndEventInfo(string ani, float time, int param) : base(ani, time) { this.param = param; } }
public class animEventCallMethod : AnimEventInfo
{
    /// <summary>
    /// The only constructor assigns method, so this initial value is always replaced.
    /// </summary>
    public AnimEventCallMethodType method = AnimEventCallMethodType.CameraBigShakeOff;
    public animEventCallMethod(string ani, float time, AnimEventCallMethodType method) : base(ani, time) { this.method = method; }
}
public class SkillEventInfo : AnimEventInfo { public int param; public SkillEventInfo(string ani, float time, int param) : base(ani, time) { this.param = param; } }

/// <summary>
/// The string constructors set obj and leave effectID at EEffectID's default value. The EEffectID
/// constructors set effectID and leave obj null. pos and rot stay zero unless a constructor that
/// takes them is used, and no constructor sets bEnable, so it starts false.
/// </summary>
public class ParticleEventInfo : AnimEventInfo {
	public string obj;
	public EEffectID effectID;
    public string node;
    public Vector3 pos = Vector3.zero;
    public Vector3 rot = Vector3.zero;
    public float advance;
    public bool bEnable;
    public EPSpawnType spawnType;
	
	public ParticleEventInfo(string ani, float time, string obj, string node, float advance, EPSpawnType spawnType) : base(ani, time)
	{
		this.obj = obj; this.node = node; this.advance = advance; this.spawnType = spawnType;
	}
	
	public ParticleEventInfo(string ani, float time, EEffectID effectID, string node, float advance, EPSpawnType spawnType) : base(ani, time)
	{
		this.effectID = effectID; this.node = node; this.advance = advance; this.spawnType = spawnType;
	}
	
	public ParticleEventInfo(string ani, float time, string obj, string node, Vector3 pos, float advance, EPSpawnType spawnType) : base(ani, time)
	{
		this.obj = obj; this.node = node; this.pos = pos; this.advance = advance; this.spawnType = spawnType;
	}
	
	public ParticleEventInfo(string ani, float time, EEffectID effectID, string node, Vector3 pos, float advance, EPSpawnType spawnType) : base(ani, time)
	{
		this.effectID = effectID; this.node = node; this.pos = pos; this.advance = advance; this.spawnType = spawnType;
	}
	
	public ParticleEventInfo(string ani, float time, string obj, string node, Vector3 pos, Vector3 rot, float advance, EPSpawnType spawnType) : base(ani, time)
	{
		this.obj = obj; this.node = node; this.pos = pos; this.rot = rot; this.advance = advance; this.spawnType = spawnType;
	}
	
	public ParticleEventInfo(string ani, float time, EEffectID effectID, string node, Vector3 pos, Vector3 rot, float advance, EPSpawnType spawnType) : base(ani, time)
	{
		this.effectID = effectID; this.node = node; this.pos = pos; this.rot = rot; this.advance = advance; this.spawnType = spawnType;
	}
}

/// <summary>
/// Stores evtType, trailTime and fadeTime as given, with no range checks.
/// </summary>
public class AnimTrailEventInfo : AnimEventInfo
{
    public ETrailEventType evtType;
    public float trailTime;
    public float fadeTime;

    public AnimTrailEventInfo (string ani, float time, ETrailEventType _evtType, float _trailTime, float _fadeTime) : base(ani, time)
    {
        this.evtType = _evtType;
        this.trailTime = _trailTime;
        this.fadeTime = _fadeTime;
    }
}




/// <summary>
/// Each list starts empty, so a unit with no events of a kind has an empty list rather than null.
/// </summary>
public class UnitInfo {
    public string prefabName;
    public bool animEventInserted = false;
    public List<SoundEventInfo> animEventSounds = new List<SoundEventInfo>();
    public List<BaseAttackEventInfo> animEventBaseAttacks = new List<BaseAttackEventInfo>();
    public List<SkillEventInfo> animEventSkills = new List<SkillEventInfo>();
	public List<AnimEndEventInfo> animEventAnimEnds = new List<AnimEndEventInfo>();
    public List<ParticleEventInfo> animEventParticles = new List<ParticleEventInfo>();
    public List<animEventCallMethod> animEventCallMethods = new List<animEventCallMethod>();

    /// <summary>
    /// Each helper builds one record and appends it. Nothing is replaced or merged, so registering
    /// the same animation and time twice gives two records.
    /// </summary>
    public void SoundEvt(string anim, float time, string clip) { this.animEventSounds.Add(new SoundEventInfo(anim, time, clip)); }
    public void BaseAttackEvt(string anim, float time, int param) { this.animEventBaseAttacks.Add(new BaseAttackEventInfo(anim, time, param)); }
    public void SkillEvt(string anim, float time, int param) { this.animEventSkills.Add(new SkillEventInfo(anim, time, param)); }
	public void AnimEndEvt(string anim, float time, int param) { this.animEventAnimEnds.Add(new AnimEndEventInfo(anim, time, param)); }
    public void AnimCallMethodEvt(string anim, float time, AnimEventCallMethodType method) { this.animEventCallMethods.Add(new animEventCallMethod(anim, time, method)); }
    /// <summary>
    /// The ParticleEvt overloads take spawnType before advance, while the ParticleEventInfo
    /// constructors take advance first, so each overload reorders them. For example, ParticleEvt(a,
    /// 0.5f, id, n, s, 0.1f, p) builds ParticleEventInfo(a, 0.5f, id, n, p, 0.1f, s).
    /// </summary>
    public void ParticleEvt(string anim, float time, string obj, string node, EPSpawnType spawnType, float advance) { this.animEventParticles.Add(new ParticleEventInfo(anim, time, obj, node, advance, spawnType)); }
    public void ParticleEvt(string anim, float time, EEffectID effectID, string node, EPSpawnType spawnType, float advance) { this.animEventParticles.Add(new ParticleEventInfo(anim, time, effectID, node, advance, spawnType)); }
    public void ParticleEvt(string anim, float time, string obj, string node, EPSpawnType spawnType, float advance, Vector3 pos) { this.animEventParticles.Add(new ParticleEventInfo(anim, time, obj, node, pos, advance, spawnType)); }
    public void ParticleEvt(string anim, float time, EEffectID effectID, string node, EPSpawnType spawnType, float advance, Vector3 pos) { this.animEventParticles.Add(new ParticleEventInfo(anim, time, effectID, node, pos, advance, spawnType)); }
    public void ParticleEvt(string anim, float time, string obj, string node, EPSpawnType spawnType, float advance, Vector3 pos, Vector3 rot) { this.animEventParticles.Add(new ParticleEventInfo(anim, time, obj, node, pos, rot, advance, spawnType)); }
    public void ParticleEvt(string anim, float time, EEffectID effectID, string node, EPSpawnType spawnType, float advance, Vector3 pos, Vector3 rot) { this.animEventParticles.Add(new ParticleEventInfo(anim, time, effectID, node, pos, rot, advance, spawnType)); }
}
