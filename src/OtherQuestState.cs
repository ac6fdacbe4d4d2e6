/// <summary>
/// Quest states: active, loaded or done.
/// </summary>
public enum OtherQuestState
{
	active,
	loaded,
	done
}
