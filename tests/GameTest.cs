using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh process state: every static of the game, the engine stand-in and the
/// host back at its initial value (so PlayerPrefs are empty), then drives the host's commands.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Reset(typeof(Engine).Assembly);
		Reset(typeof(Host).Assembly);
	}

	static void Reset(Assembly assembly)
	{
		foreach (Type type in assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition || type.IsDefined(typeof(CompilerGeneratedAttribute)))
			{
				continue;
			}
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
			if (type.TypeInitializer != null)
			{
				// Reflection does not run a type initializer twice; a call emitted to it does.
				DynamicMethod rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}
	}

	protected static T Find<T>()
	{
		return Engine.components.OfType<T>().First();
	}

	protected string Start(params string[] commands)
	{
		Host.Start();
		return Do(commands);
	}

	protected string Do(params string[] commands)
	{
		return Output(() =>
		{
			foreach (string command in commands)
			{
				Host.Execute(command);
			}
		});
	}

	protected static string Output(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
