/*
 * Links behaviours to AppFacade's message table. RegisterMessages and RemoveMessages pass a view
 * and names to the facade. SendMessageCommand then calls each registered view's OnMessage with a
 * Message holding the name and body, which the base OnMessage ignores.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A behaviour that hears the messages it registers with AppFacade.
/// </summary>
public class View : MonoBehaviour
{
	protected List<string> m_kMsgList;

	protected void RegisterMessages(View view, List<string> messages)
	{
		AppFacade.Instance.RegisterMessage(view, messages);
	}

	protected void RemoveMessages(View view, List<string> messages)
	{
		AppFacade.Instance.RemoveMessage(view, messages);
	}

	public virtual void OnMessage(IMessage message)
	{
	}
}

public interface IMessage
{
	string Name { get; }
	object Body { get; }
}

public class Message : IMessage
{
	public Message(string name, object body)
	{
		Name = name;
		Body = body;
	}

	public string Name { get; private set; }
	public object Body { get; private set; }
}
