using UnityEngine;

public class ParticleHelper
{
    public static GameObject StartParticleEffect(Transform parentTransform, string particlePathName, Vector3 localPosition)
    {
        GameObject go = (GameObject)Object.Instantiate(Resources.Load(particlePathName));
        // Assigning parent keeps the world position, so the local position and rotation are set
        // afterwards to place the effect relative to the new parent.
        go.transform.parent = parentTransform;
        go.transform.localPosition = localPosition;
        go.transform.localRotation = Quaternion.identity;
        ParticleProcess(go, parentTransform);
        return go;
    }

    public static GameObject StartParticleEffect(Transform parentTransform, GameObject particleObject, Vector3 localPosition)
    {
        GameObject go = (GameObject)Object.Instantiate(particleObject);
        go.transform.parent = parentTransform;
        go.transform.localPosition = localPosition;
        go.transform.localRotation = Quaternion.identity;
        ParticleProcess(go, parentTransform);
        return go;
    }

    /// <summary>
    /// Takes the effect from the object factory by ID rather than instantiating a prefab, then tags
    /// it so it can be identified by kind and ID.
    /// </summary>
    public static GameObject StartParticleEffect(Transform parentTransform, EEffectID effectID, Vector3 localPosition)
    {
        GameObject go = null;
        if (GameMain.instance!= null )
        {
            GameMain.instance.OBJFACTORY.GetEffect(effectID,ref go);
        }else
        {
            // With no GameMain instance, the factory comes from the BattleMain component on the
            // scene object named BattleManager.
            GameObject.Find("BattleManager").GetComponent<BattleMain>().OBJFACTORY.GetEffect(effectID, ref go);
        }
        go.transform.parent = parentTransform;
        go.transform.localPosition = localPosition;
        go.transform.localRotation = Quaternion.identity;

        go.name = effectID.ToString();

        // The factory's effect must carry a DestroyThisTimed component; Init runs before objType
        // and objID are recorded on it.
        DestroyThisTimed destroy = go.GetComponent<DestroyThisTimed>();
        destroy.Init();
        destroy.objType = EObjType.EOT_EFFECT;
        destroy.objID = (int)effectID;
        ParticleProcess(go, parentTransform);
        return go;
    }

    /// <summary>
    /// Calls Emit on every legacy ParticleEmitter in the object and its children, for an immediate
    /// burst on spawn.
    /// </summary>
    static void ParticleProcess(GameObject go,Transform parentTransform)
    {
        ParticleEmitter[] pearray = go.GetComponentsInChildren<ParticleEmitter>();
        foreach(ParticleEmitter pe in pearray)
        {
            pe.Emit();
        }
    }
}
