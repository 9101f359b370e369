namespace MonKey {
	/// <summary>
	/// Describe a defaut validation.
	/// </summary>
	public enum DefaultValidation {
		/// <summary>
		/// No validation.
		/// </summary>
		NONE = 0,
		/// <summary>
		/// At least one game object.
		/// </summary>
		AT_LEAST_ONE_GAME_OBJECT = 1,
		/// <summary>
		/// At least two game objects.
		/// </summary>
		AT_LEAST_TWO_GAME_OBJECTS = 2,
		/// <summary>
		/// At least one object.
		/// </summary>
		AT_LEAST_ONE_OBJECT = 3,
		/// <summary>
		/// At least two objects.
		/// </summary>
		AT_LEAST_TWO_OBJECTS = 4,
		/// <summary>
		/// At least one transform.
		/// </summary>
		AT_LEAST_ONE_TRANSFORM = 5,
		/// <summary>
		/// At least two transforms.
		/// </summary>
		AT_LEAST_TWO_TRANSFORMS = 6,
		/// <summary>
		/// In play mode.
		/// </summary>
		IN_PLAY_MODE = 7,
		/// <summary>
		/// In edit mode.
		/// </summary>
		IN_EDIT_MODE = 8,
		/// <summary>
		/// In play mode at least one game object.
		/// </summary>
		IN_PLAY_MODE_AT_LEAST_ONE_GAME_OBJECT = 9,
		/// <summary>
		/// In play mode at least two game objects.
		/// </summary>
		IN_PLAY_MODE_AT_LEAST_TWO_GAME_OBJECTS = 10,
		/// <summary>
		/// In play mode at least one object.
		/// </summary>
		IN_PLAY_MODE_AT_LEAST_ONE_OBJECT = 11,
		/// <summary>
		/// In play mode at least two objects.
		/// </summary>
		IN_PLAY_MODE_AT_LEAST_TWO_OBJECTS = 12,
		/// <summary>
		/// In play mode at least one transform.
		/// </summary>
		IN_PLAY_MODE_AT_LEAST_ONE_TRANSFORM = 13,
		/// <summary>
		/// In play mode at least two transforms.
		/// </summary>
		IN_PLAY_MODE_AT_LEAST_TWO_TRANSFORMS = 14,
		/// <summary>
		/// In edit mode at least one game object.
		/// </summary>
		IN_EDIT_MODE_AT_LEAST_ONE_GAME_OBJECT = 15,
		/// <summary>
		/// In edit mode at least two game objects.
		/// </summary>
		IN_EDIT_MODE_AT_LEAST_TWO_GAME_OBJECTS = 16,
		/// <summary>
		/// In edit mode at least one object.
		/// </summary>
		IN_EDIT_MODE_AT_LEAST_ONE_OBJECT = 17,
		/// <summary>
		/// In edit mode at least two objects.
		/// </summary>
		IN_EDIT_MODE_AT_LEAST_TWO_OBJECTS = 18,
		/// <summary>
		/// In edit mode at least one transform.
		/// </summary>
		IN_EDIT_MODE_AT_LEAST_ONE_TRANSFORM = 19,
		/// <summary>
		/// In edit mode at least two transforms.
		/// </summary>
		IN_EDIT_MODE_AT_LEAST_TWO_TRANSFORMS = 20,
		/// <summary>
		/// At least one asset.
		/// </summary>
		AT_LEAST_ONE_ASSET = 21,
		/// <summary>
		/// At least one scene object.
		/// </summary>
		AT_LEAST_ONE_SCENE_OBJECT = 22,
		/// <summary>
		/// At least one folder.
		/// </summary>
		AT_LEAST_ONE_FOLDER = 23
	} // end of DefaultValidation enum

	/// <summary>
	/// Describe a default validation message.
	/// </summary>
	public enum DefaultValidationMessages {
		/// <summary>
		/// Selected objects.
		/// </summary>
		DEFAULT_SELECTED_OBJECTS = 0,
		/// <summary>
		/// Selected game objects.
		/// </summary>
		DEFAULT_SELECTED_GAMEOBJECTS = 1,
		/// <summary>
		/// Play mode only.
		/// </summary>
		DEFAULT_PLAY_MODE_ONLY = 2,
		/// <summary>
		/// Edit mode only.
		/// </summary>
		DEFAULT_EDIT_MODE_ONLY = 3
	} // end of DefaultValidationMessages enum
} // namespace MonKey
