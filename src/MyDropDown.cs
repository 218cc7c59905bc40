/*
 * On pointer down, waits 0.3 seconds, then checks each frame for a sibling named "Dropdown List"
 * and adds a WorldCanvasRaycast component to it once found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class MyDropDown : MonoBehaviour, IPointerDownHandler {
    private Coroutine c;
    public void OnPointerDown(PointerEventData eventData)
    {
        c = StartCoroutine(SetDropDown());
    }
    private IEnumerator SetDropDown()
    {
        yield return new WaitForSeconds(0.3f);
        // Repeats once per frame until the list appears under the parent; each press starts a new
        // coroutine.
        while (true)
        {
            Transform dropDown = transform.parent.Find("Dropdown List");
            if (dropDown)
            {
                dropDown.gameObject.AddComponent<WorldCanvasRaycast>();
                c = null;
                break;
            }
            else
                yield return null;
        }

    }
}
