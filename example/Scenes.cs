namespace Example {
	// The scene builders: one per scene name the scripts load.
	public static partial class Scenes {
		public const string First = "Logo";

		public static void Register() {
			RegisterFrontEnd();
			RegisterLevels();
		}

		static partial void RegisterFrontEnd();
		static partial void RegisterLevels();
	}
}
