using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests {
	/// <summary>
	/// xUnit creates one instance per test, so each test gets its own empty temporary folder and no
	/// score file carries over.
	/// </summary>
	string folder = Directory.CreateTempSubdirectory().FullName;

	public ScriptTests() {
		MainMenu.IsMute = false;
		ApplicationModel.isNewUser = false;
		Application.loadedLevel = -1;
		Input.held.Clear();
	}

	TestComboBox ScreenWith(params string[] names) {
		// File.Create replaces any earlier file; each record is an Int32, a Double and a
		// length-prefixed string, in the order of SaveData's constructor (level, score, name).
		using (BinaryWriter bw = new BinaryWriter(File.Create(folder + "/scorespretdenh")))
			foreach (string n in names) {
				bw.Write(1);
				bw.Write(2.0);
				bw.Write(n);
			}
		return Program.PlayerScreen(folder);
	}

	static Collider Hitter(string tag) {
		return new GameObject(tag).AddComponent<Collider>();
	}

	[Fact]
	public void HitScoresPlaysItsSoundAndDestroysTheTarget() {
		GameObject[] targets = Program.GameScene(out AudioSource[] sounds);
		for (int i = 0; i < 3; i++) {
			targets[i].SendMessage("OnTriggerEnter", Hitter("Player"));
			// Running totals of 1, 3 and 6 mean the three targets are worth 1, 2 and 3, and each
			// hit plays only its own sound.
			Assert.Equal(new[] { 1, 3, 6 }[i], DestroyByHit.CounterPoint);
			Assert.Equal(1, sounds[i].played);
			Assert.Equal(i + 1, sounds.Sum(s => s.played));
		}
		// A second hit on a target that was already hit must neither score nor play its sound
		// again.
		targets[0].SendMessage("OnTriggerEnter", Hitter("Player"));
		Assert.Equal((6, 1), (DestroyByHit.CounterPoint, sounds[0].played));
		// 31 frames at 1/60 s is about 0.52 s, enough for Frames to take the hit targets out of
		// the scene.
		GameObject.Frames(31);
		Assert.Empty(GameObject.scene.Intersect(targets));
	}

	[Fact]
	public void PointColliderScoresAndDestroysNothing() {
		GameObject target = Program.GameScene(out _)[0];
		target.SendMessage("OnTriggerEnter", Hitter("point"));
		GameObject.Frames(31);
		Assert.Equal(0, DestroyByHit.CounterPoint);
		Assert.Contains(target, GameObject.scene);
	}

	[Fact]
	public void TargetEasesTowardOneThenRisesWhenHit() {
		GameObject target = Program.GameScene(out _)[0];
		GameObject.Frames(1);
		// After one frame the height is expected at 1/12 of the way from 0 to 1.
		Assert.Equal(1 / 12f, target.transform.position.y, 4);
		GameObject.Frames(59);
		Assert.InRange(target.transform.position.y, 0.99f, 1f);
		target.SendMessage("OnTriggerEnter", Hitter("Player"));
		GameObject.Frames(1);
		Assert.InRange(target.transform.position.y, 1.7f, 1.8f);
	}

	[Fact]
	public void MuteSilencesAllSounds() {
		MainMenu.IsMute = true;
		Program.GameScene(out AudioSource[] sounds);
		Assert.All(sounds, s => Assert.True(s.mute));
	}

	[Fact]
	public void ListHoldsHeaderThenEachNameOnceSorted() {
		// Duplicates are dropped and names are sorted, all after the header at index 0.
		Assert.Equal(new object[] { "Choose a player", "Ana", "Bob" }, ScreenWith("Bob", "Ana", "Bob", "Ana").comboBox.Items);
	}

	[Fact]
	public void ChoosingAnItemSetsThatPlayer() {
		// Index 1 is the first name after sorting, which is Ana.
		ScreenWith("Bob", "Ana").comboBox.SelectedIndex = 1;
		Assert.Equal("Ana", ApplicationModel.userName);
	}

	[Fact]
	public void TypedNameMakesANewPlayerAndEscapeLeaves() {
		TestComboBox ui = ScreenWith("Bob");
		ui.comboBox.SelectedIndex = 1;
		// A one-letter name is expected to change nothing on Escape: Bob stays chosen and no level
		// loads.
		ui._userField.text = "Z";
		Input.held.Add(KeyCode.Escape);
		GameObject.Frames(1);
		Assert.Equal(("Bob", false, -1), (ApplicationModel.userName, ApplicationModel.isNewUser, Application.loadedLevel));
		ui._userField.text = "Zoe";
		GameObject.Frames(1);
		Assert.Equal(("Zoe", true, 2), (ApplicationModel.userName, ApplicationModel.isNewUser, Application.loadedLevel));
		Assert.Equal(" Zoe", ui.txt.text);
	}

	[Fact]
	public void BackButtonLoadsLevelTwo() {
		Input.click = new Vector3(30, 20, 0);
		Program.PlayerScreen(folder).gameObject.SendMessage("OnGUI");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MissingOrCutScoreFileLeavesWhatWasRead() {
		Assert.Single(Program.PlayerScreen(folder).comboBox.Items);
		ScreenWith("Bob");
		// Two trailing bytes make a partial record, so reading stops with Bob kept and a message
		// is logged.
		File.AppendAllBytes(folder + "/scorespretdenh", new byte[] { 1, 0 });
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		Assert.Equal(2, Program.PlayerScreen(folder).comboBox.Items.Count);
		Assert.Contains("Cannot create file", log.ToString());
	}
}
