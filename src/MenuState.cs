[System.Serializable]
public enum MenuState {Main, Credits, LevelSelect};
