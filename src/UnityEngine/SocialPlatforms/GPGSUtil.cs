/*
 * Declares two internal zero-based enums: three state values and two type values.
 */
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	internal enum GPGACState {
		State_Unlocked,
		State_Revealed,
		State_Hidden
	}
	
	internal enum GPGACType {
		Type_Standard,
		Type_Incremental
	}
}
