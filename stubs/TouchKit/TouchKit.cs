// Small working replacement for the TouchKit gesture plug-in, written from its callers (its enums are in
// src/TKEnums.cs): one TouchKit object that hands each frame's touches to the gesture recognizers added to it.
using System.Collections.Generic;
using UnityEngine;

public class TouchKit : MonoBehaviour
{
	private static TouchKit _instance;

	private List<TKAbstractGestureRecognizer> _gestureRecognizers = new List<TKAbstractGestureRecognizer>();

	public static TouchKit instance
	{
		get
		{
			if (!_instance)
			{
				GameObject host = new GameObject("TouchKit");
				DontDestroyOnLoad(host);
				_instance = host.AddComponent<TouchKit>();
			}
			return _instance;
		}
	}

	public static void addGestureRecognizer(TKAbstractGestureRecognizer recognizer)
	{
		instance._gestureRecognizers.Add(recognizer);
	}

	// The recognizer starts afresh when it is added again.
	public static void removeGestureRecognizer(TKAbstractGestureRecognizer recognizer)
	{
		if (_instance && _instance._gestureRecognizers.Remove(recognizer))
		{
			recognizer.state = TKGestureRecognizerState.Possible;
		}
	}

	private void Update()
	{
		Touch[] touches = Input.touches;
		foreach (TKAbstractGestureRecognizer recognizer in _gestureRecognizers.ToArray())
		{
			recognizer.recognizeTouches(touches);
		}
	}
}
