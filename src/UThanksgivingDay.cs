// Lobby panel of the thanksgiving event; SceneLobby shows and hides it, its content comes from the prefab.
using UnityEngine;

public class UThanksgivingDay : MonoBehaviour
{
}
