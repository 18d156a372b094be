using UnityEngine;

// the most commonly used callback handlers are 'async' by default: immediate,
// no return value and supports up to three generic parameters.
public delegate void vp_GlobalCallback();
/// <summary>
/// Callback returning a value; the last type parameter is always the return type.
/// </summary>
public delegate R vp_GlobalCallbackReturn<R>(); // (0 params)
public delegate R vp_GlobalCallbackReturn<T, R>(T arg1); // (1 param)
public delegate R vp_GlobalCallbackReturn<T, U, R>(T arg1, U arg2); // (2 params)
public delegate R vp_GlobalCallbackReturn<T, U, V, R>(T arg1, U arg2, V arg3); // (3 params)
public delegate void vp_GlobalCallback<T>(T arg1); // (1 param)
public delegate void vp_GlobalCallback<T, U>(T arg1, U arg2); // (2 params)
public delegate void vp_GlobalCallback<T, U, V>(T arg1, U arg2, V arg3); // (3 params)

// this enum can be used with the methods in vp_GlobalEvent to mark our
// intentions when sending even. example usage:
// 
//    vp_GlobalEvent.Send("NotImplementedMessage", vp_GlobalEventMode.REQUIRE_LISTENER);
// 
// in this example, if no callback has been set up for the event
// 'NotImplementedMessage,' an exception will be thrown. if the option
// 'REQUIRE_LISTENER' had not been used, the message event would simply be
// dropped silently by 'vp_GlobalEvent.Send'.
public enum vp_GlobalEventMode
{
	/// <summary>
	/// When a listener is required and none exists, sending throws instead of dropping the event.
	/// </summary>
	DONT_REQUIRE_LISTENER,
	REQUIRE_LISTENER
}

// this enum can be used with the methods in vp_TargetEvent to mark our
// intentions when sending messages. example usage:
// 
//    vp_TargetEvent<Transform>.Send(target, "EquipWeapon", 0,
//       vp_TargetEventOptions.RequireReceiver | vp_TargetEventOptions.IncludeInactive);
// 
// in this example, when 'target' is inspected, all receivers of the method
// 'EquipWeapon' on target and its children will added up in a list of recipients.
// 1) 'vp_TargetEventOptions.RequireReceiver' means, if there are no receivers on the
// target or its children, an exception will be thrown.
// 2) 'vp_TargetEventOptions.IncludeInactive' means that inactive game objects will be
// included in the search for valid recipients. normally, this is bad practice when doing
// message-based player control. it can be useful in special cases though, AI spawner
// scripts being an obvious usage example. if this option had not been used, any inactive
// child object receiving the 'EquipWeapon' message would simply be skipped.
// upon exiting the include-function, all search options are reset to their defaults.
public enum vp_TargetEventOptions
{
	/// <summary>
	/// Bit flags meant to be combined with |, so each value must stay a distinct power of two.
	/// </summary>
	DontRequireReceiver = 1,
	RequireReceiver = 2,
	IncludeInactive = 4
}

#region vp_UI 'DELEGATES'

/// <summary>
/// Returns the raw axis value for the given input id.
/// </summary>
public delegate float vp_RawAxisEventHandler(string id);

public delegate void vp_TouchesEventHandler(vp_Touch touch);

/// <summary>
/// The hold argument defaults to false, meaning a single press.
/// </summary>
public delegate bool vp_TouchButtonActionEventHandler(string action, bool hold=false);

public delegate void vp_TouchButtonEventBinding();

/// <summary>
/// Receives the control whose state changed.
/// </summary>
public delegate void vp_TouchChangedEventBinding(vp_UIControl control);

#endregion
