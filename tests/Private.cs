using System.Reflection;
using Xunit;

// The forms share one X display, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Apple.Tests {
	/// <summary>
	/// Reaches the forms' private members, so the tests go through the program's own code.
	/// </summary>
	static class Private {
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public static T Get<T>(object target, string name) {
			return (T)target.GetType().GetField(name, Flags).GetValue(target);
		}

		public static object Call(object target, string name, params object[] args) {
			return target.GetType().GetMethod(name, Flags).Invoke(target, args);
		}
	}
}
