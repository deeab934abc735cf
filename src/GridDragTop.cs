/*
 * Moves this object vertically with the mouse's y in canvas units while the pointer is held down.
 * On release it snaps to the nearest multiple of 13.64 plus 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GridDragTop : EventTrigger
{
    bool dragging;
    float mousePos;
    float canvasScale;

    public void Start(){
        canvasScale = GameObject.Find("Puzzle Canvas").GetComponent<Canvas>().scaleFactor;
    }
    public void Update(){
        if(dragging){
            mousePos = Input.mousePosition.y/canvasScale;
            // Positions outside the open band from -176.5 to 165.5 are ignored.
            if(mousePos - 225 > -176.5f && mousePos - 225 <165.5){
                transform.localPosition = new Vector2(transform.localPosition.x, mousePos - 225);}
        }  
    }
    public override void OnPointerDown(PointerEventData eventData){
        dragging = true;
    }
    public override void OnPointerUp(PointerEventData eventData){
        dragging = false;
        // For example, a y of 30 gives 30/13.64 ≈ 2.2, which rounds to 2, so the object lands at
        // 27.28 + 1 = 28.28.
        transform.localPosition = new Vector2(transform.localPosition.x,Mathf.RoundToInt(transform.localPosition.y/13.64f)*13.64f+1);
    }
}
