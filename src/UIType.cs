/// <summary>
/// UI界面类型(UIBase)
/// </summary>
public enum UIType
{
}
