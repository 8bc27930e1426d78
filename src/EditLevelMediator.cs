/// <summary>
/// Keeps its EditLevelView and adds no behaviour; it handles no events.
/// </summary>
public class EditLevelMediator
{
    public EditLevelView view;

    public EditLevelMediator(EditLevelView view)
    {
        this.view = view;
    }
}
