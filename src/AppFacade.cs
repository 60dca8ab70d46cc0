using System.Collections.Generic;

/// <summary>
/// The game's single entry point, made on first use: it owns the Lua manager and routes named
/// messages to the views registered for them.
/// </summary>
public class AppFacade
{
	static AppFacade instance;
	readonly Dictionary<string, List<View>> m_Views = new Dictionary<string, List<View>>();
	LuaManager m_LuaMgr;

	public static AppFacade Instance
	{
		get { return instance ?? (instance = new AppFacade()); }
	}

	public LuaManager LuaMgr
	{
		get { return m_LuaMgr ?? (m_LuaMgr = new LuaManager()); }
	}

	public void RegisterMessage(View view, List<string> messages)
	{
		foreach (string name in messages)
		{
			if (!m_Views.ContainsKey(name))
				m_Views[name] = new List<View>();
			m_Views[name].Add(view);
		}
	}

	public void RemoveMessage(View view, List<string> messages)
	{
		foreach (string name in messages)
			if (m_Views.ContainsKey(name))
				m_Views[name].Remove(view);
	}

	public void SendMessageCommand(string name, object body = null)
	{
		List<View> views;
		if (m_Views.TryGetValue(name, out views))
			foreach (View view in views.ToArray())
				view.OnMessage(new Message(name, body));
	}
}
