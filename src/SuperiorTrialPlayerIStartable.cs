/// <summary>
/// 由 ScriptStart 在场景预制体生成后调用，开始该脚本的逻辑
/// </summary>
public interface SuperiorTrialPlayerIStartable
{
    void StartGame();
}
