/*
 * Presents touches and mouse buttons through one touch-style API. On touch devices it reads
 * Unity's touches directly. In the editor or without touch support, mouse buttons 0 to 2 stand in
 * for fingers and are wrapped in synthesized Touch values. A coroutine, started once by the static
 * constructor, samples the mouse position at the end of each frame, and the emulated position
 * delta and Moved phase are measured against that sample during the next frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;

namespace elbeRo.Input
{
	public static class InputHelper
	{
		static int testTouchCount = 10;
		static float testTouchPossibility = 0.125f;

		static float deltaTime = 0;
		static Vector2 lastPosition;

		/// <summary>
		/// Sampling starts only in the editor or without touch support, the same condition that
		/// TouchCount and GetTouch use to choose emulation.
		/// </summary>
		static InputHelper()
		{
			if (Application.isEditor || !UnityEngine.Input.touchSupported)
			{
				General.Coroutine.Create(UpdateData());
			}
		}

		static IEnumerator UpdateData()
		{
			while (true)
			{
				// Because it waits for the end of frame, code running during a frame still reads
				// the previous frame's mouse position.
				yield return new WaitForEndOfFrame();
				deltaTime = Time.deltaTime;
				lastPosition = UnityEngine.Input.mousePosition;
			}
		}

		//
		//Acceleration
		//
		public static Vector3 Acceleration
		{
			get
			{
				Vector3 inputAcceleration = UnityEngine.Input.acceleration;

				//Change landscape left/right
				float xBuffer = inputAcceleration.x;
				// Swaps the axes with a sign flip, so a reading of (1, 2, z) becomes (-2, 1, z); z
				// is unchanged.
				inputAcceleration.x = -inputAcceleration.y;
				inputAcceleration.y = xBuffer;

				return inputAcceleration;
			}
		}

		//
		//MOUSE DATA
		//
		public static Vector3 GetMouseScreenPosition()
		{
			// Reports a position only while the left button is held and otherwise returns
			// Vector3.zero, so check IsMouseInputAvailable to tell that apart from a press at the
			// corner.
			if (UnityEngine.Input.GetMouseButton(0))
			{
				return UnityEngine.Input.mousePosition;
			}

			return Vector3.zero;
		}

		//
		//DATA
		//
		public static Vector3 GetInputScreenPosition()
		{
			//TOUCH FIRST!
			if (UnityEngine.Input.touchCount > 0)
			{
				// The first touch wins over the mouse, and any further touches are ignored.
				return new Vector3(UnityEngine.Input.touches[0].position.x, UnityEngine.Input.touches[0].position.y, 0);
			}
			else if (UnityEngine.Input.GetMouseButton(0))
			{
				return UnityEngine.Input.mousePosition;
			}

			return Vector3.zero;
		}


		public static Vector3 GetInputWorldPosition(Vector3 worldReferencePoint = default(Vector3))
		{
			// The main camera's distance to worldReferencePoint (the world origin by default) is
			// used as the depth in front of the camera. For example, a camera at (0, 0, -10) with
			// the default reference gives a depth of 10.
			Vector2 mouse = GetInputScreenPosition();
			return Camera.main.ScreenToWorldPoint(new Vector3(mouse.x, mouse.y, ((Camera.main.transform.position - worldReferencePoint).magnitude)));
		}


		public static bool IsInputAvailable()
		{
			return UnityEngine.Input.touchCount > 0 || UnityEngine.Input.GetMouseButton(0);
		}

		public static bool IsMouseInputAvailable()
		{
			return UnityEngine.Input.GetMouseButton(0);
		}

		//
		//DATA PER TOUCH
		//
		public static int TouchCount
		{
			get 
			{
				// In emulation each held mouse button counts as one finger, so the result ranges
				// from 0 to 3.
				int count = 0;
				if (Application.isEditor || UnityEngine.Input.touchSupported == false)
				{
					if (UnityEngine.Input.GetMouseButton(0)) { count += 1; }
					if (UnityEngine.Input.GetMouseButton(1)) { count += 1; }
					if (UnityEngine.Input.GetMouseButton(2)) { count += 1; }
				}
				else
				{ 
					count = UnityEngine.Input.touchCount; 
				}
				return count;
			}
		}

		public static Vector2 GetTouchLocation(int fingerId)
		{
			// While any touch is present, an unmatched fingerId yields zero. The mouse fallback
			// ignores fingerId and reads only the left button.
			if (UnityEngine.Input.touchCount > 0)
			{
				for(int i = 0; i < UnityEngine.Input.touchCount; ++i)
				{
					Touch touch = UnityEngine.Input.GetTouch(i);
					if (touch.fingerId == fingerId)
					{
						return touch.position;
					}
				}
			}
			else if(UnityEngine.Input.GetMouseButton(0))
			{
				return UnityEngine.Input.mousePosition;
			}

			return Vector2.zero;
		}

		public static TouchPhase GetTouchPhase(int fingerId)
		{
			if (UnityEngine.Input.touchCount > 0)
			{
				for(int i = 0; i < UnityEngine.Input.touchCount; ++i)
				{
					Touch touch = UnityEngine.Input.GetTouch(i);
					if (touch.fingerId == fingerId)
					{
						return touch.phase;
					}
				}
			}
			else
			{
				// Without touches, fingerId is read as a mouse button index. The checks run Down,
				// then Up, then held, so a press this frame reports Began. No touch and no button
				// gives Ended, and so does an unmatched fingerId.
				if (UnityEngine.Input.GetMouseButtonDown(fingerId)) { return TouchPhase.Began; }
				if (UnityEngine.Input.GetMouseButtonUp(fingerId)) { return TouchPhase.Ended; }
				if (UnityEngine.Input.GetMouseButton(fingerId)) { return TouchPhase.Moved; }
			}

			return TouchPhase.Ended;
		}

		public static IEnumerable<Vector3> TouchPositions
		{
			get
			{
				// Always yields at least one value: every touch, or else the held left-button
				// position, or else a single zero vector.
				if (UnityEngine.Input.touchCount > 0)
				{
					for(int i = 0; i < UnityEngine.Input.touchCount; ++i)
					{
						yield return UnityEngine.Input.GetTouch(i).position;
					}
				}
				else if (UnityEngine.Input.GetMouseButton(0))
				{
					yield return UnityEngine.Input.mousePosition;
				}else
				{
					yield return Vector2.zero;
				}
			}
		}
		
		//
		//DATA PER FINGER/MOUSEBUTTON
		//
		public static Touch GetTouch(int index)
		{
			// A button released this frame is still emulated so that callers see its Ended phase.
			if (Application.isEditor || UnityEngine.Input.touchSupported == false)
			{
				if (UnityEngine.Input.GetMouseButtonUp(index) || UnityEngine.Input.GetMouseButton(index))
				{
					TouchPhase phase = TouchPhase.Stationary;
					Vector2 currentPosition = UnityEngine.Input.mousePosition;

					if (UnityEngine.Input.GetMouseButtonDown(index)) { phase = TouchPhase.Began; }
					else if (UnityEngine.Input.GetMouseButtonUp(index)) { phase = TouchPhase.Ended; }
					else if (UnityEngine.Input.GetMouseButton(index))
					{
						// For example, the mouse at (110, 50) with the end-of-frame sample at
						// (100, 50) gives a squared distance of 100, so the phase is Moved; any
						// nonzero motion counts.
						float sqrDistance = (currentPosition - lastPosition).sqrMagnitude;
						if (sqrDistance > float.Epsilon)
						{
							phase = TouchPhase.Moved;
						}
					}

					Touch mouseTouchEmu = new Touch();

					// sets private fields
					System.Type touchType = typeof(Touch);
					// Touch is a struct, so it is boxed once and every SetValue writes into that
					// same box; setting fields on the struct itself would only change temporary
					// copies. Unboxing afterwards yields the filled value.
					System.Object mouseTouchEmuObject = mouseTouchEmu;

					touchType.GetField("m_PositionDelta", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, (currentPosition - lastPosition));
					touchType.GetField("m_TimeDelta", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, Time.deltaTime);
					touchType.GetField("m_FingerId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, index);
					touchType.GetField("m_Phase", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, phase);
					touchType.GetField("m_Position", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, (Vector2)UnityEngine.Input.mousePosition);
					touchType.GetField("m_TapCount", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, 1);

					mouseTouchEmu = (Touch)mouseTouchEmuObject;

					return mouseTouchEmu;
				}
			}
			else
			{
				return UnityEngine.Input.GetTouch(index);
			}

			// Emulating with the button not held: a real touch if there is one, else an ended one.
			return UnityEngine.Input.touchCount > index ? UnityEngine.Input.GetTouch(index) : new Touch { fingerId = index, phase = TouchPhase.Ended };
		}

		/// <summary>
		/// Shared buffer that Touches reuses across calls; ToArray gives each caller its own array.
		/// </summary>
		static List<Touch> touches = new List<Touch>();

		public static Touch[] Touches
		{
			get
			{
				// Emulation here depends on isMobilePlatform rather than touchSupported, and each
				// emulated touch's finger id is its mouse button index.
				if (Application.isEditor || Application.isMobilePlatform == false)
				{
					touches.Clear();

					//only three buttons on mouse are supported
					for (int i = 0; i < 3; i++)
					{
						if (UnityEngine.Input.GetMouseButtonUp(i) || UnityEngine.Input.GetMouseButton(i))
						{
							TouchPhase phase = TouchPhase.Stationary;
							Vector2 currentPosition = UnityEngine.Input.mousePosition;
							if (UnityEngine.Input.GetMouseButtonDown(i)) { phase = TouchPhase.Began; }
							else if (UnityEngine.Input.GetMouseButtonUp(i)) { phase = TouchPhase.Ended; }
							else if (UnityEngine.Input.GetMouseButton(i))
							{
								float sqrDistance = (currentPosition - lastPosition).sqrMagnitude;
								if (sqrDistance > float.Epsilon)
								{
									phase = TouchPhase.Moved;
								}
							}

							Touch mouseTouchEmu = new Touch();

							// sets private fields
							System.Type touchType = typeof(Touch);
							System.Object mouseTouchEmuObject = mouseTouchEmu;

							touchType.GetField("m_PositionDelta", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, (currentPosition - lastPosition));
							touchType.GetField("m_TimeDelta", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, Time.deltaTime);
							touchType.GetField("m_FingerId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, i);
							touchType.GetField("m_Phase", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, phase);
							touchType.GetField("m_Position", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, (Vector2)UnityEngine.Input.mousePosition);
							touchType.GetField("m_TapCount", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mouseTouchEmuObject, 1);

							mouseTouchEmu = (Touch)mouseTouchEmuObject;

							touches.Add(mouseTouchEmu);
						}
					}

					return touches.ToArray();
				}

				return UnityEngine.Input.touches;
			}
		}

		public static IEnumerable<int> FingerIds
		{
			get
			{
				// The mouse fallback yields finger id 0 only while the left button is held; with
				// no input the sequence is empty.
				if (UnityEngine.Input.touchCount > 0)
				{
					for(int i = 0; i < UnityEngine.Input.touchCount; ++i)
					{
						yield return UnityEngine.Input.GetTouch(i).fingerId;
					}
				}
				else if (UnityEngine.Input.GetMouseButton(0))
				{
					yield return 0;
				}else yield break;
			}
		}
	}
}
