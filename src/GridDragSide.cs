/*
 * Drags this object horizontally with the mouse while the pointer is held down. On release it
 * snaps to the nearest multiple of 13.53 canvas units, shifted by -1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GridDragSide : EventTrigger
{
    bool dragging;
    float mousePos;
    float canvasScale;
    

    public void Start(){
        canvasScale = GameObject.Find("Puzzle Canvas").GetComponent<Canvas>().scaleFactor;
    }
    public void Update(){
        if(dragging){
            mousePos = Input.mousePosition.x/canvasScale;
            // The mouse x in canvas units is shifted by 400 into local space and applied only
            // between -165.5 and 175.5. Outside that band the object stays where it last was.
            if(mousePos - 400 >= -165.5 && mousePos - 400 <= 175.5){
                transform.localPosition = new Vector2(mousePos - 400, transform.localPosition.y);}
        }  
    }
    public override void OnPointerDown(PointerEventData eventData){
        dragging = true;
    }
    public override void OnPointerUp(PointerEventData eventData){
        dragging = false;
        transform.localPosition = new Vector2(Mathf.RoundToInt(transform.localPosition.x/13.53f)*13.53f-1,transform.localPosition.y);
    }
}
