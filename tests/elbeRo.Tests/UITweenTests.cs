/*
 * Tests for tweened UI transitions and pointer-driven button tweens, with time advanced by
 * PlayerLoop.Step. A list of AbstractTransition components is played out and back as one unit with
 * a shared delay and a completion callback. GoTo jumps the list straight to a point. Button tweens
 * run forward on their trigger event, run back on its opposite, and ignore input when the listener
 * is not interactable.
 */
using System.Collections.Generic;
using elbeRo.UI.Transition;
using elbeRo.UI.Transition.RectTransform;
using elbeRo.UI.UGUI;
using elbeRo.UI.UGUI.ButtonTweens;
using elbeRo.UI.UGUI.Transitions;
using Start;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace elbeRo.Tests
{
	public class UITweenTests : EngineTest
	{
		/// <summary>Adds the component with its serialized fields set by name and value pairs, as the scene would load it.</summary>
		static T Add<T>(GameObject gameObject, params object[] fields) where T : Component
		{
			T component = gameObject.AddComponent<T>();
			for (int i = 0; i < fields.Length; i += 2)
			{
				AssetBuilder.Set(component, (string)fields[i], fields[i + 1]);
			}
			return component;
		}

		static void Near(Vector3 expected, Vector3 actual)
		{
			// Positions go through rotations, so a small tolerance is needed.
			Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + " but was " + actual);
		}

		[Fact]
		public void TransitionListsTweenOutAndInWithDelayAndCallbacks()
		{
			GameObject element = new GameObject("Element");
			// Kept inactive while transitions are added, so each one reads its fields and the
			// start state on enabling. That start state (position 0, white, fill 1) is what
			// TweenIn returns to.
			element.SetActive(false);
			RectTransform rect = element.AddComponent<RectTransform>();
			RectTransform label = new GameObject("Label").AddComponent<RectTransform>();
			Transform icon = new GameObject("Icon").transform;
			label.SetParent(rect);
			icon.SetParent(rect);
			CanvasGroup group = element.AddComponent<CanvasGroup>();
			Image image = element.AddComponent<Image>();
			Animator animator = element.AddComponent<Animator>();
			ImageFillAmountTransition disabled = Add<ImageFillAmountTransition>(element, "fillAmount", 0.5f);
			// The disabled transition is skipped: the fill ends at 0, not 0.5.
			disabled.enabled = false;
			List<AbstractTransition> transitions = new List<AbstractTransition>
			{
				Add<PositionTransition>(element, "position", new Vector3(0, 100, 0)),
				Add<RotationTransition>(element, "rotation", Quaternion.Euler(0, 0, 90)),
				Add<AnchoredPositionTransition>(label.gameObject, "position", new Vector2(50, 0)),
				Add<TransformTransition>(icon.gameObject, "position", new Vector3(1, 2, 3), "rotation", Quaternion.Euler(0, 90, 0), "scale", Vector3.one),
				Add<CanvasGroupAlphaTransition>(element, "alpha", 0f, "tweenIn", false),
				Add<GraphicColorTransition>(element, "onlyAlpha", true, "alpha", 0.5f),
				Add<ImageFillAmountTransition>(element, "fillAmount", 0f),
				Add<TriggerAnimatorTransition>(element, "parameterName", "Out"),
				disabled,
			};
			element.SetActive(true);
			int completed = 0;

			// The first argument is the delay. At 0.25 s the trigger has not fired, and at 1 s the
			// one second tween is half done, giving a position of 50 and alpha 0.5.
			transitions.TweenOut(0.5f, () => completed++);
			PlayerLoop.Step(0.25f);
			Assert.False(animator.GetBool(Animator.StringToHash("Out")));
			PlayerLoop.Step(0.75f);
			Assert.True(animator.GetBool(Animator.StringToHash("Out")));
			Near(new Vector3(0, 50, 0), rect.localPosition);
			Assert.Equal(0.5f, group.alpha);
			PlayerLoop.Step(0.5f);
			Assert.Equal(1, completed);
			Near(new Vector3(0, 100, 0), rect.localPosition);
			Assert.Equal(90f, rect.localEulerAngles.z, 3);
			Assert.Equal(new Vector2(50, 0), label.anchoredPosition);
			Near(new Vector3(1, 2, 3), icon.localPosition);
			Assert.Equal(90f, icon.localEulerAngles.y, 3);
			Assert.Equal(new Vector3(2, 2, 2), icon.localScale);
			Assert.Equal(0f, group.alpha);
			// With onlyAlpha, only alpha moves to 0.5 and the RGB stays white.
			Assert.Equal(new Color(1, 1, 1, 0.5f), image.color);
			Assert.Equal(0f, image.fillAmount);

			transitions.TweenIn(-1f, () => completed++);
			PlayerLoop.Step(1f);
			Assert.Equal(2, completed);
			Near(Vector3.zero, rect.localPosition);
			Assert.Equal(0f, rect.localEulerAngles.z, 3);
			Assert.Equal(Vector2.zero, label.anchoredPosition);
			Assert.Equal(Vector3.one, icon.localScale);
			// The alpha transition has tweenIn off, so it stays at 0 on the way in.
			Assert.Equal(0f, group.alpha);
			Assert.Equal(Color.white, image.color);
			Assert.Equal(1f, image.fillAmount);

			// GoTo sets the tween position at once, with no stepping.
			transitions.GoTo(1f);
			Near(new Vector3(0, 100, 0), rect.localPosition);
			transitions.GoTo(0f);
			// TweenOut without arguments uses this delay: it holds at the start for 0.5 s, then is
			// half done 0.5 s later.
			transitions.SetDelay(0.5f);
			transitions.TweenOut();
			PlayerLoop.Step(0.5f);
			Near(Vector3.zero, rect.localPosition);
			PlayerLoop.Step(0.5f);
			Near(new Vector3(0, 50, 0), rect.localPosition);
		}

		[Fact]
		public void ButtonTweensPlayForwardOnPressAndBackOnRelease()
		{
			GameObject button = new GameObject("Button");
			button.SetActive(false);
			Image image = button.AddComponent<Image>();
			Add<TweenButtonColor>(button, "color", Color.red);
			Add<TweenButtonScale>(button, "scale", new Vector3(0.5f, 0.5f, 0.5f), "trigger", EventTriggerType.PointerEnter);
			button.SetActive(true);
			UGUIEventListener listener = UGUIEventListener.Get(button);
			PointerEventData data = new PointerEventData(null);
			// With the time scale at 0 the tweens still advance, so they run on unscaled time.
			Time.timeScale = 0f;

			listener.OnPointerDown(data);
			PlayerLoop.Step(0.5f);
			// Half a second into a one second tween, the colour is half way from white to red.
			Assert.Equal(new Color(1, 0.5f, 0.5f, 1), image.color);
			PlayerLoop.Step(0.5f);
			Assert.Equal(Color.red, image.color);
			listener.OnPointerUp(data);
			PlayerLoop.Step(0.25f);
			// Releasing runs back from red: 0.25 s gives (1, 0.25, 0.25).
			Assert.Equal(new Color(1, 0.25f, 0.25f, 1), image.color);
			listener.OnPointerDown(data);
			PlayerLoop.Step(0.25f);
			// Pressing again continues from the current point, so 0.25 s reaches red.
			Assert.Equal(Color.red, image.color);

			// The scale tween reacts to enter and exit, not to press.
			listener.OnPointerEnter(data);
			PlayerLoop.Step(1f);
			Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), button.transform.localScale);
			listener.OnPointerExit(data);
			PlayerLoop.Step(1f);
			Assert.Equal(Vector3.one, button.transform.localScale);

			listener.Interactable = false;
			listener.OnPointerEnter(data);
			PlayerLoop.Step(1f);
			// While not interactable, the listener ignores enter and the scale stays at one.
			Assert.Equal(Vector3.one, button.transform.localScale);
		}
	}
}
