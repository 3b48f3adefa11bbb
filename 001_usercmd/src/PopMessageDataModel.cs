/// <summary>
/// Read-only pair of message text and pop type queued by PopMessageItemMgr.
/// </summary>
internal class PopMessageDataModel
{
	public PopMessageDataModel(string content, PopType type)
	{
		m_strContent = content;
		m_popType = type;
	}
	public string m_strContent { get; private set; }
	public PopType m_popType { get; private set; }
}
