// Registers every scene builder: a static method marked [Scene("Name")] builds that scene.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class SceneAttribute : Attribute
	{
		public readonly string name;
		public SceneAttribute(string name) { this.name = name; }
	}

	public static partial class Scenes
	{
		public static void RegisterAll()
		{
			// Scans every type in the assembly that holds Scenes, with static methods of any
			// access, so a builder in any partial file or other class is found.
			foreach (MethodInfo m in typeof(Scenes).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
				foreach (SceneAttribute s in m.GetCustomAttributes<SceneAttribute>())
				{
					MethodInfo builder = m;
					string name = s.name;
					// The closure captures the method and scene name for this one attribute, and a
					// builder that declares a parameter gets the scene name, so one method marked
					// twice can build two scenes.
					Engine.Register(name, () => builder.Invoke(null, builder.GetParameters().Length == 0 ? null : new object[] { name }));
				}
		}
	}
}
