using System;

// One record of the score file; the screen reads only its name.
[Serializable]
public class SaveData {
	public string name;

	public SaveData(int level, double score, string name) {
		this.name = name;
	}

	public string GetName() => name;
}
