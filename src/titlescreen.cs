/*
 * Runs the title screen. Start resets the time scale, plays the camera intro, loads saved
 * settings, and allows Submit after five seconds. Submit then shows the menu buttons and saves.
 * The graphics dropdown is mapped to quality levels every frame and by OnDropDownChange. startgame
 * loads scene index 1 and endgame quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class titlescreen : MonoBehaviour
{
  public GameObject presstarttext;
  public GameObject buttons;
  public GameObject settings;
  public Button buttonselect;
  public Button settingbutton;
  public bool canstart;
  public Animation cameraanimation;
  public Dropdown dropdown;


  void Start()
  {

    // WaitForSeconds below runs on scaled time, so a timeScale left at 0 would keep canstart false
    // forever.
    Time.timeScale = 1f;
    canstart = false;
    settings.SetActive(false);
    cameraanimation.Play("title screen camera");
    StartCoroutine(ExampleCoroutine());
    LoadPlayer();

  }
  void Update()
  {

    if (canstart)
    {

      if (Input.GetButtonDown("Submit"))
      {
        mainmenu();
      }
    }
    // Dropdown indexes 0, 1 and 2 map to quality levels 1, 4 and 5. Because this runs every frame,
    // it replaces the level 3 that OnDropDownChange sets for index 0 on the next frame.
    if (dropdown.value == 0)
    {
      QualitySettings.SetQualityLevel(1);
    }
    if (dropdown.value == 1)
    {
      QualitySettings.SetQualityLevel(4);
    }
    if (dropdown.value == 2)
    {
      QualitySettings.SetQualityLevel(5);
    }
  }

  System.Collections.IEnumerator ExampleCoroutine()
  {
    cameraanimation.Play("title screen camera");

    yield return new WaitForSeconds(5f);

    canstart = true;

  }
  public void mainmenu()
  {
    presstarttext.SetActive(false);
    settings.SetActive(false);
    buttons.SetActive(true);
    buttonselect.Select();
    // Passes this component to savesystem. LoadPlayer reads Graphicsvalue from the loaded data
    // back into the dropdown.
    SavePlayer();
  }
  public void SavePlayer()
  {

    savesystem.savedata(this);
  }
  public void LoadPlayer()
  {
    savedata data = savesystem.LoadPlayer();
    // With no saved data, the dropdown keeps its scene value.
    if (data != null)
    {
      dropdown.value = data.Graphicsvalue;
    }
  }
  public void presstart()
  {
    // Acts only if Submit went down in this same frame, since GetButtonDown is true for just that
    // frame.
    if (Input.GetButtonDown("Submit"))
    {
      presstarttext.SetActive(false);
      buttons.SetActive(true);


    }
  }
  public void startgame()
  {

    SceneManager.LoadScene(1);
  }
  public void endgame()
  {
    Application.Quit();
  }
  public void setting()
  {
    settings.SetActive(true);
    buttons.SetActive(false);
    settingbutton.Select();

  }
  public void SetQuality(int qualityIndex)
  {
    QualitySettings.SetQualityLevel(qualityIndex);
  }
  /// <summary>
  /// The parameter hides the dropdown field, so the passed Dropdown's value is read.
  /// </summary>
  public void OnDropDownChange(Dropdown dropdown)
  {
    if (dropdown.value == 0)
    {
      QualitySettings.SetQualityLevel(3);
    }
    if (dropdown.value == 1)
    {
      QualitySettings.SetQualityLevel(4);
    }
    if (dropdown.value == 2)
    {
      QualitySettings.SetQualityLevel(5);
    }
  }
}
