/*
 * Checks how the menu manager moves its child menus in and out. AddMenu builds hidden menus under
 * the manager, each sliding through a one-second position tween. One test calls the manager
 * directly for tweened and immediate activation, dialogs and completion callbacks. The other
 * builds a state-machine asset whose UI actions and conditions drive the same menus. Time moves
 * only through PlayerLoop.Step, so each assertion samples a known point of a tween.
 */
using System.Collections.Generic;
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.GameObjectStateMachine.Transitions;
using elbeRo.StateMachine.Actions.UI;
using elbeRo.StateMachine.Conditions.Parameter;
using elbeRo.StateMachine.Conditions.UI;
using elbeRo.StateMachine.Parameters;
using elbeRo.UI.Transition;
using elbeRo.UI.UGUI;
using elbeRo.UI.Window;
using Start;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace elbeRo.Tests
{
	public class UIWindowTests : EngineTest
	{
		/// <summary>A menu under the manager that slides up by 100 over a second when it tweens out.</summary>
		static Menu AddMenu(MenuManager manager, string name, bool dialog = false)
		{
			GameObject gameObject = new GameObject(name);
			gameObject.transform.SetParent(manager.transform);
			// The menu starts hidden, so the manager's activation is what first puts it in view;
			// the tests read activeSelf to tell whether a menu is shown.
			gameObject.SetActive(false);
			Menu menu = gameObject.AddComponent<Menu>();
			PositionTransition slide = gameObject.AddComponent<PositionTransition>();
			// With a one-second tween out to y 100, half a second puts the menu at y 50, which the
			// first test asserts.
			AssetBuilder.Set(slide, "position", new Vector3(0, 100, 0));
			AssetBuilder.Set(menu, "transitions", new List<AbstractTransition> { slide });
			AssetBuilder.Set(menu, "isDialog", dialog);
			return menu;
		}

		[Fact]
		public void ActivatingAMenuTweensTheCurrentOneOutThenTheNewOneInAndCallsBack()
		{
			MenuManager manager = new GameObject("UI").AddComponent<MenuManager>();
			Menu main = AddMenu(manager, "Main");
			Menu options = AddMenu(manager, "Options");
			Menu quit = AddMenu(manager, "Quit", true);
			// After one step, GetMenu finds the children by name and Instance points at this
			// manager, as the next two asserts check.
			PlayerLoop.Step();
			Assert.Same(options, manager.GetMenu("Options"));
			Assert.Same(manager, MenuManager.Instance);
			List<string> log = new List<string>();

			// With no current menu, Main is shown at once, but its callback waits until one full
			// second of tween in has been stepped.
			manager.ActivateMenu("Main", () => log.Add("main"), MenuDeactivationType.Deactivate);
			Assert.True(main.gameObject.activeSelf);
			PlayerLoop.Step(1f);
			Assert.Equal(new[] { "main" }, log);
			Assert.Same(main, manager.CurrentMenu);
			Assert.False(main.IsPending);

			// Main tweens out first. At 0.5 s it sits at 0 + 100 × 0.5 = 50 while Options is still
			// hidden. At 1 s Main turns off and Options turns on, still pending. The callback
			// fires after Options' own one-second tween in.
			manager.ActivateMenu("Options", () => log.Add("options"), MenuDeactivationType.Deactivate);
			PlayerLoop.Step(0.5f);
			Assert.Equal(50f, main.transform.localPosition.y, 3);
			Assert.True(main.IsHiding && main.IsPending);
			Assert.False(options.gameObject.activeSelf);
			PlayerLoop.Step(0.5f);
			Assert.False(main.gameObject.activeSelf);
			Assert.True(options.gameObject.activeSelf && options.IsPending);
			PlayerLoop.Step(1f);
			Assert.Equal(new[] { "main", "options" }, log);
			Assert.Equal(MenuState.Active, options.State);
			Assert.Same(options, manager.CurrentMenu);

			// A dialog over the menu leaves it in view; taking the dialog off the stack makes the menu current again.
			manager.ActivateMenu("Quit", null, MenuDeactivationType.None);
			Assert.True(manager.IsAnyDialogActive);
			Assert.True(options.gameObject.activeSelf);
			// Options becomes current again as soon as the dialog is taken off, while the callback
			// waits for the one-second tween out. The Quit activation had a null callback, so this
			// entry lands third in the log.
			manager.DeactivateMenu(quit, () => log.Add("quit out"));
			Assert.Same(options, manager.CurrentMenu);
			PlayerLoop.Step(1f);
			Assert.Equal("quit out", log[2]);
			Assert.False(quit.gameObject.activeSelf);
			Assert.False(manager.IsAnyDialogActive);

			// The immediate variants skip tweens. Options is hidden at once and Main is shown at y
			// 0 in the same call.
			manager.ActivateMenuImmediately("Main");
			Assert.False(options.gameObject.activeSelf);
			Assert.True(main.gameObject.activeSelf);
			Assert.Equal(0f, main.transform.localPosition.y, 3);
			Assert.Same(main, manager.CurrentMenu);
			// Deactivating the current menu immediately leaves no current menu at all.
			manager.DeactivateMenuImmediately(main);
			Assert.False(main.gameObject.activeSelf);
			Assert.Null(manager.CurrentMenu);
		}

		/// <summary>
		/// Fields come as name/value pairs: even indices hold field names, odd ones hold values.
		/// </summary>
		static T Condition<T>(AssetBuilder asset, Transition transition, params object[] fields) where T : elbeRo.StateMachine.Conditions.SerializedCondition
		{
			T condition = asset.Condition<T>(transition);
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(condition, (string)fields[i], fields[i + 1]);
			return condition;
		}

		static T Action<T>(AssetBuilder asset, State state, params object[] fields) where T : elbeRo.StateMachine.SerializedAction
		{
			T action = asset.Action<T>(state);
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(action, (string)fields[i], fields[i + 1]);
			return action;
		}

		[Fact]
		public void UIActionsAndConditionsDriveMenusAndDialogsInARunningStateMachine()
		{
			MenuManager manager = new GameObject("UI").AddComponent<MenuManager>();
			Menu main = AddMenu(manager, "Main");
			Menu quit = AddMenu(manager, "Quit", true);
			// Child of the dialog that the state machine waits on for a click.
			GameObject yes = new GameObject("Yes");
			yes.transform.SetParent(quit.transform);
			AssetBuilder asset = new AssetBuilder("Menus");
			SerializedParameter opened = asset.Parameter("opened", ParameterType.Trigger);
			SerializedParameter dialog = asset.Parameter("dialog", ParameterType.GameObject);
			State open = asset.State("Open");
			State ready = asset.State("Ready");
			State asking = asset.State("Asking");
			State closing = asset.State("Closing");
			State done = asset.State("Done");
			// Main tweens in on entering Open, and the opened trigger fires only when that tween
			// ends.
			Action<ActivateMenu>(asset, open, "menuName", "Main", "finishedTrigger", AssetBuilder.Ref<TriggerParameter>(opened));
			Transition toReady = asset.Transition(open, ready);
			// All three conditions must hold for Open→Ready: the trigger fired, Main is active and
			// Quit is not yet active.
			Condition<TriggerCondition>(asset, toReady, "parameter", AssetBuilder.Ref<TriggerParameter>(opened));
			Condition<IsMenuActive>(asset, toReady, "menuName", "Main");
			Condition<IsDialogActive>(asset, toReady, "dialogName", "Quit", "active", false);
			Action<ShowMenu>(asset, ready, "menuName", "Quit");
			// Stores the Quit window's GameObject in the dialog parameter, which the test reads
			// back after Ready is entered.
			Action<GetWindow>(asset, ready, "windowName", "Quit", "result", AssetBuilder.Ref<GameObjectParameter>(dialog));
			Transition toAsking = asset.Transition(ready, asking);
			Condition<IsDialogActive>(asset, toAsking, "dialogName", "Quit");
			Condition<IsAnyDialogActive>(asset, toAsking);
			Condition<IsPointerClicked>(asset, asset.Transition(asking, closing), "gameObject", (GameObjectParameter)yes);
			Action<HideMenu>(asset, closing, "menuName", "Quit", "immediately", true);
			Action<SetInteractable>(asset, closing, "button", (GameObjectParameter)yes);
			Condition<IsDialogActive>(asset, asset.Transition(closing, done), "dialogName", "Quit", "active", false);
			// No menu name is given; the closing asserts show that Main ends hidden and no menu is
			// current.
			Action<DeactivateMenu>(asset, done, "immediately", true);

			GameObjectRuntime runner = Spawn(asset.Controller);
			manager.DeactivateMenuImmediately(main);
			runner.Play("Open");
			// Half a second in, Main's tween is unfinished, so the trigger has not fired and Open
			// holds. The next half second ends the tween, and one more step takes the transition.
			PlayerLoop.Step(0.5f);
			Assert.Equal("Open", runner.Runtime.State.UniqueName);
			PlayerLoop.Step(0.5f);
			PlayerLoop.Step();
			Assert.Equal("Ready", runner.Runtime.State.UniqueName);
			Assert.Same(quit.gameObject, runner.GetObject("dialog"));
			Assert.Equal(MenuState.PendingActivation, quit.State);

			// One more second lets Quit finish tweening in, after which a step finds the dialog
			// active and moves to Asking.
			PlayerLoop.Step(1f);
			PlayerLoop.Step();
			Assert.Equal("Asking", runner.Runtime.State.UniqueName);
			PointerEventData click = new PointerEventData(null);
			// The click is sent straight to the listener on Yes, with a PointerEventData built
			// without an event system.
			UGUIEventListener.Get(yes).OnPointerClick(click);
			PlayerLoop.Step();
			Assert.Equal("Closing", runner.Runtime.State.UniqueName);
			Assert.False(UGUIEventListener.Get(yes).Interactable);
			PlayerLoop.Step(1f);
			// Closing set Yes non-interactable on entry. The Closing→Done transition waits until
			// Quit is no longer active, which happens on the following step.
			Assert.True(quit.gameObject.activeSelf && quit.IsHiding);
			PlayerLoop.Step();
			Assert.Equal("Done", runner.Runtime.State.UniqueName);
			Assert.False(main.gameObject.activeSelf);
			Assert.Null(manager.CurrentMenu);
		}
	}
}
