using System;

namespace HarmonyLibs
{
	/// <summary>
	/// The maker's console helper: Init names the mod, and the banner lines print in colour under
	/// that name.
	/// </summary>
	public sealed class HarmonyCore
	{
		public static readonly HarmonyCore Instance = new HarmonyCore();

		private string m_modName = "";

		public void Init(string modName) => m_modName = modName;

		public void Ciano(string text) => Print(text, ConsoleColor.Cyan);

		public void Verde(string text) => Print(text, ConsoleColor.Green);

		private void Print(string text, ConsoleColor color)
		{
			ConsoleColor previous = Console.ForegroundColor;
			Console.ForegroundColor = color;
			Console.WriteLine($"[{m_modName}] {text}");
			Console.ForegroundColor = previous;
		}
	}
}
