/*
 * Holds six Inspector-assigned object references; Start has an empty body.
 */
using UnityEngine;

public class HelpAnimation : MonoBehaviour
{
    public GameObject item1;
    public GameObject item2;
    public GameObject rotitem1;
    public GameObject rotitem2;

    public GameObject bomb1;
    public GameObject bomb2;
    void Start()
    {

    }

   
}
