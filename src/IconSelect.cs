/*
 * Holds the sprite list that SettingSelect indexes with the stored icon index.
 */
using UnityEngine;

public class IconSelect : MonoBehaviour
{

	public Sprite[] sprites;
}
