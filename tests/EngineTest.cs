using System;
using UnityEngine;

// Each test starts on an empty scene: what the last one made is destroyed.
public abstract class EngineTest : IDisposable
{
	public void Dispose()
	{
		foreach (GameObject go in GameObject.all.ToArray())
			UnityEngine.Object.DestroyImmediate(go);
	}

	protected static void Frames(int count, float deltaTime = 0.02f)
	{
		for (int i = 0; i < count; i++)
			PlayerLoop.Step(deltaTime);
	}
}
