/*
 * Component whose Start is empty, so adding it has no runtime effect.
 */
using UnityEngine;

public class ShowOpenScreenAd : MonoBehaviour
{
    void Start()
    {
    }
}
