/*
 * Deactivates its own GameObject as soon as Unity calls Awake.
 */
using UnityEngine;

public class clDEBUG_DisableOnAwake : MonoBehaviour
{

    void Awake()
    {
        gameObject.SetActive(false);
    }

}
