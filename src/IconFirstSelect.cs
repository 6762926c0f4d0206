/*
 * First-run screen where the player picks an avatar icon and a username. Child 0 of this transform
 * is skipped, and each later child is an icon whose first child holds the button. The icon
 * highlight is refreshed through the static UserInterface.OnIconChanged event, which this screen
 * subscribes to and removes itself from before it loads the next level.
 */
using UnityEngine;
using UnityEngine.UI;
public class IconFirstSelect : MonoBehaviour {
    public Text ErrorText;
    public InputField FieldText;
    void Awake()
    {
        // Skips this screen once the first login is done. Disabled, it never runs Start, so the
        // static event gets no handler of the screen that is left.
        if (!UserInterface.FirstLogin)
        {
            enabled = false;
            UserInterface.OnIconChanged -= UserInterface_OnIconChanged;
            ApplicationManager.LoadLevel(Levels.FirstOpen);
        }
    }
    // Use this for initialization
    void Start () {
        // Paints the current selection once before subscribing, so the highlight is right even if
        // the event never fires.
        UserInterface_OnIconChanged();
        UserInterface.OnIconChanged += UserInterface_OnIconChanged;
        for (int i = 0; i < transform.childCount - 1; i++)
        {
            // Copies the loop index so each lambda captures its own value and not the final one.
            // Icon button x sits under child x+1 and sets IconIndex to x.
            int x = i;
            transform.GetChild(x + 1).GetChild(0).GetComponent<Button>().onClick.AddListener(() => {

                UserInterface.IconIndex = x;

            });

        }
    }
    public void Login()
    {
        // Names must be 3 to 10 characters, inclusive. A 2- or 11-character name shows the error
        // instead.
        if (FieldText.text.Length > 10 || FieldText.text.Length < 3)
        {
            ErrorText.gameObject.SetActive(true);
        }
        else
        {
            // Unsubscribes before the level loads so the static event no longer calls back into
            // this screen once it is gone.
            UserInterface.OnIconChanged -= UserInterface_OnIconChanged;
            UserInterface.Username = FieldText.text;
            ApplicationManager.LoadLevel(Levels.FirstOpen);
        }
    }
    private void UserInterface_OnIconChanged()
    {
        // Colors the child at IconIndex+1 green and the other icons grey. An index outside the
        // range leaves every icon grey.
        for (int i = 0; i < transform.childCount - 1; i++)
        {
            if (i == UserInterface.IconIndex)
                transform.GetChild(i + 1).GetComponent<Image>().color = Color.green;
            else
                transform.GetChild(i + 1).GetComponent<Image>().color = Color.grey;
        }
    }
}
