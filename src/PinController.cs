/*
 * Counts a level's pins and shows the count on screen. Pins register through pinCheckIn and report
 * hits through pinKnockDown, and OnGUI draws the running count unless the loaded level is the
 * menu. kingpinDown plays sounds, tells Rollins the level is beaten and, six seconds later,
 * endLevel hands pinsDown to the LevelController. Start finds both controller objects by name, so
 * they must exist in the scene when it runs.
 */
using System;
using UnityEngine;

[Serializable]
public class PinController : MonoBehaviour
{
    public Texture face1;

    public Texture face2;

    public Texture face3;

    public Texture face4;

    public Texture face5;

    public Texture face6;

    public Texture face7;

    public Texture face8;

    public Texture face9;

    public Texture face10;

    public Texture2D pinIcon;

    public Font font;

    public int totalPins;

    public int pinsDown;

    public int oneupAmount = 30;

    private GameObject levelCont;

    private GameObject prefabRollins;

    private bool isMenu;

    private int menu;

    public virtual void Start()
    {
        levelCont = GameObject.Find("Level Controller");
        prefabRollins = GameObject.Find("Rollins");
        if (Application.loadedLevel == menu) {
            isMenu = true;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        // Scales GUI coordinates by screen size over Menu's native size, so the fixed rects below
        // keep their place at any resolution.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / Menu.nativeX, Screen.height / Menu.nativeY, 1));
        if (!isMenu) {
            GUI.skin.font = font;
            // Turns the icon and count yellow once every registered pin is down.
            if (pinsDown == totalPins) {
                GUI.color = Color.yellow;
            }
            GUI.Label(new Rect(100, 10, 80, 80), pinIcon);
            ((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(
                new Rect(140, 44, 100, 50), 
                pinsDown.ToString(), 
                GUI.color);
        }
    }

    public virtual void pinCheckIn()
    {
        ++totalPins;
    }

    public virtual void pinKnockDown()
    {
        ++pinsDown;
        // Grants an extra life on every oneupAmount-th pin, e.g. 30, 60, 90 with the default;
        // oneupAmount must not be zero or the modulo throws.
        if (pinsDown % oneupAmount == 0) {
            ((Rollins)prefabRollins.GetComponent(typeof(Rollins))).oneup();
        }
    }

    public virtual void kingpinDown()
    {
        // Index 1 needs at least two AudioSource components on this object.
        if (pinsDown == totalPins) {
            ((AudioSource)GetComponents(typeof(AudioSource))[1]).Play();
        }
        audio.Play();
        Invoke("endLevel", 6);
        ((Rollins)prefabRollins.GetComponent(typeof(Rollins))).beatLevel();
    }

    public virtual Texture getRandomFace()
    {
        // Each unit interval picks one face, e.g. 3.7 gives face4; the range is inclusive, so 10
        // falls to face10.
        float i = UnityEngine.Random.Range(0f, 10f);
        if (i < 1) {
            return face1;
        } else if (i < 2) {
            return face2;
        } else if (i < 3) {
            return face3;
        } else if (i < 4) {
            return face4;
        } else if (i < 5) {
            return face5;
        } else if (i < 6) {
            return face6;
        } else if (i < 7) {
            return face7;
        } else if (i < 8) {
            return face8;
        } else if (i < 9) {
            return face9;
        } else {
            return face10;
        }
    }

    public virtual void endLevel()
    {
        ((LevelController)levelCont.GetComponent(typeof(LevelController))).finishLevel(pinsDown);
    }

    public virtual void Main()
    {
    }
}
