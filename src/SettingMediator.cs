/// <summary>
/// Keeps its SettingView and adds no behaviour; restoreButton is not hooked.
/// </summary>
public class SettingMediator
{
    public SettingView view;

    public SettingMediator(SettingView view)
    {
        this.view = view;
    }
}
