
/// <summary>
/// Steps of the Event_90 tutorial (tutorial_doneIdx[110]) that UnitInfoPage reacts to.
/// </summary>
public enum StoryTutorial_90
{
	Step3_WELCOME_TO_REALM_OF_GODS = 3,
	Step12_POWERSKILL_LVINFO = 12,
	Step16_CLASS_CHANGE = 16,
}
