// Stand-in for the dropdown control of the player screen: item 0 is the header the scene sets,
// added items follow; choosing another valid item fires OnSelectionChanged with its index.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ComboBox : MonoBehaviour {
	public List<object> Items = new List<object>();
	public event Action<int> OnSelectionChanged;
	int selected;

	public int SelectedIndex {
		set {
			if (value == selected || value < 0 || value >= Items.Count) return;
			selected = value;
			OnSelectionChanged?.Invoke(value);
		}
	}

	public void AddItems(params object[] list) => Items.AddRange(list);
}
