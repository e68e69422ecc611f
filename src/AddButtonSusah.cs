/*
 * Spawns sixteen button copies under the card field at startup, naming each by its index, 0 to 15.
 */
using UnityEngine;

public class AddButtonSusah : MonoBehaviour
{
    [SerializeField]
    private Transform cardField;
    [SerializeField]
    private GameObject btn;

    private void Awake()
    {
        for(int i = 0; i<16; i++)
        {
            GameObject button = Instantiate(btn);
            button.name = ""+ i;
            button.transform.SetParent(cardField, false);
        }
    }
}
