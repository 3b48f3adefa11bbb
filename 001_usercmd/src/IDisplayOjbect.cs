// An object shown through a GameObject (UIBaseView, UIPopItemBase); nothing calls through it.
public interface IDisplayOjbect
{
}
