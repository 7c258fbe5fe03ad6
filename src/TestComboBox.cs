/*
 * Lets the player either pick a saved user from a combo box or type a new name, and stores the
 * choice in ApplicationModel.userName. Start loads saved score records through GetScore, then
 * fills the combo box with each distinct name in sorted order. Every frame, Update polls the input
 * field, and a typed name of two or more characters overrides the combo-box choice and marks the
 * user as new. The back button drawn in OnGUI loads scene 2, and so does Escape when
 * ApplicationModel.isNewUser is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections.Generic;

public class TestComboBox : MonoBehaviour
{
    [SerializeField]
    public InputField _userField;

    public ComboBox comboBox;

    public Sprite image;

    public List<SaveData> items;

    private BinaryReader br;

    private string userName;

    private BinaryWriter bw;

    private int isNew;

    public Text txt;

    private List<string> usernameList;

    private List<string> userList;

    private string lastUsername = " ";

    public GUISkin guiSkin;

    void Start()
    {
        GetScore();
        if (items.Count > 0)
        {
            usernameList = new List<string>();
            userList = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                userName = items[i].GetName();
                usernameList.Add(userName);
            }
            // Sorting puts equal names next to each other, so comparing each one with lastUsername
            // keeps only the first of each run; for example [Ana, Bo, Ana] sorts to [Ana, Ana, Bo]
            // and yields [Ana, Bo].
            usernameList.Sort();
            foreach (string a in usernameList)
            {
                if (lastUsername != a)
                {
                    lastUsername = a;
                    userList.Add(lastUsername);
                }
                else
                    continue;
            }
            for (int i = 0; i < userList.Count; i++)
            {
                comboBox.AddItems(userList[i]);
            }
            isNew = 1;
        }
        else
        {
            isNew = 0;
        }
        comboBox.SelectedIndex = 0;
        comboBox.OnSelectionChanged += (int index) =>
        {
            // The combo-box index is offset by one against userList, so index 1 selects
            // userList[0].
            ApplicationModel.userName = userList[index-1];
        };
    }

    void Update()
    {
        Debug.Log("Name: " + ApplicationModel.userName);
        UserInput();
        if (ApplicationModel.isNewUser)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel(2);
            }
        }
    }

    //Funkcija koja prihvata ime igraca iz input field-a, i ako je broj karaktera veci od 1, smesta ga u ApplicationModel.userName
    private void UserInput()
    {
        userName = _userField.text;
        // Empty or one-character input is ignored, which leaves the combo-box selection in
        // ApplicationModel.userName.
        if (userName.Length > 1)
        {
            ApplicationModel.userName = userName;
            ApplicationModel.isNewUser = true;
        }
        txt.text = " "+ApplicationModel.userName;
    }

    private void GetScore()
    {
        try
        {
            //Ako postoji file sa rezultatima, kreiraj binarno citanje i provuci rezultate kroz listu
            if (File.Exists(Application.persistentDataPath + "/scorespretdenh"))
            {
                br = new BinaryReader(File.Open(Application.persistentDataPath + "/scorespretdenh", FileMode.Open));
                items = new List<SaveData>();
                // Each record is an Int32 level, a double score and a length-prefixed string name,
                // read in that order until PeekChar reports the end of the stream.
                while (br.PeekChar() != -1)
                {
                    int level = br.ReadInt32();
                    double score = br.ReadDouble();
                    string name = br.ReadString();
                    items.Add(new SaveData(level, score, name));
                }
            }
            //Ako is fajl ne postoji, nemoj raditi nista
            else
            {
            }
        }
        catch (IOException e)
        {
            Debug.Log(e.Message + "\n Cannot create file.");
        }
        finally
        {
            // Closing in finally releases the file handle even when a read throws.
            if (br != null) br.Close();
        }
    }
    //Button 'nazad'
    void OnGUI()
    {
        GUI.skin = guiSkin;
        // Sizes are fractions of the screen so the button scales; on 1920x1080 it is 211.2 by 64.8
        // pixels.
        Rect btnBackRect = new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.11f, Screen.height * 0.06f);
        if (GUI.Button(btnBackRect, string.Empty, "btnBack"))
            Application.LoadLevel(2);
    }
}
