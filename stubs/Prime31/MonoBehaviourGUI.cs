// Stand-in for Prime31's MonoBehaviourGUI (the base of its demo GUI scripts): an empty MonoBehaviour.
namespace Prime31 { public class MonoBehaviourGUI : UnityEngine.MonoBehaviour {} }
