// Stand-in for the news-feed service (no news feed is to be had here): the manager exists and does nothing.
using UnityEngine;

public class clNewsManager : MonoBehaviour
{
}
