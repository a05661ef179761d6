/// <summary>
/// The tutorials: the init tutorial runs while the user's level is at most TutorialInitLevel, and
/// plays its PvP match on the TutorialPvPStageID stage (CommonConfig).
/// </summary>
public class TutorialManager : Singleton<TutorialManager>
{
    public enum Type
    {
        Init,
    }

    public bool IsInTutorial(Type type)
    {
        return IsInitTutorialLevel(Singleton<UserManager>.Instance.LocalUser.playerData.Level);
    }

    public bool IsInitTutorialLevel(int level)
    {
        return level <= Singleton<TableManager>.Instance.GetConfigValue<int>("TutorialInitLevel");
    }

    public int GetTutorialPvPID()
    {
        return Singleton<TableManager>.Instance.GetConfigValue<int>("TutorialPvPStageID");
    }

    public bool IsInitTutorialStage(int stageID)
    {
        return stageID == GetTutorialPvPID();
    }
}
