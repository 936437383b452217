/*
 * Tells apart click, double click and long press on a UI element. Update times the hold: after
 * delay seconds it fires onLongPress, and from then on drag events reach onDrag and onEndDrag. A
 * quick release either starts a coroutine that fires onClick after a short wait, or, when a second
 * release follows within clickInterval, cancels that coroutine and fires onDoubleClick.
 */
using System;
using UnityEngine.Android;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Framework
{
   public class UILongPressEvent : MonoBehaviour,IPointerDownHandler, IPointerUpHandler, IPointerExitHandler,IDragHandler,IEndDragHandler
   {
       
       
       public class ButtonClickedEvent : UnityEvent { }
       public ButtonClickedEvent onClick = new ButtonClickedEvent();
       public ButtonClickedEvent onDoubleClick = new ButtonClickedEvent();

       
       private float delay = 1f;
       private float clickInterval =0.2f;
       
       public Action<PointerEventData> onLongPress;
       public Action<PointerEventData> onDrag;
       public Action<PointerEventData> onEndDrag;

       private bool isPressed = false;

       private bool isDown = false;

       private float lastDownTime = 0;

       private int clickCount =0;
       private float lastClickTime = 0;

       void Update()
       {
           // Fires once per press: clearing isDown stops repeats, and isPressed marks the
           // long-press state checked by release and drag.
           if (isDown && (Time.time - lastDownTime) >= delay)
           {
               isPressed = true;
               isDown = false;
               draged = false;
               if (onLongPress != null)
                   onLongPress(data);
           }
       }

       public void SetDelay(float value)
       {
           this.delay = value;
       }
       
       
       private PointerEventData data;
       


       public void OnPointerDown(PointerEventData data)
       {
           this.data = data;
           isDown = true;
           lastDownTime = Time.time;
           clickCount++;
       }
       
     

       public void OnPointerUp(PointerEventData data)
       {
           this.data = null;
           isDown = false;
           // After a long press, release calls onEndDrag unless a drag is running, in which case
           // OnEndDrag does it; click counting restarts either way.
           if (isPressed)
           {
               if (!draged)
               {
                   isPressed = false;
                   if (onEndDrag != null) onEndDrag(data);
               }

               lastClickTime = 0;
               clickCount = 0;
           }
           else if ((Time.time - lastDownTime) < delay && !draged)
           {
               // The first quick release schedules a single click. With clickInterval 0.2, a
               // second release at 0.15 s cancels it and fires onDoubleClick. A second release at
               // 0.25 s only resets the count, and the pending click still fires at 0.3 s.
               if (clickCount == 1)
               {
                   lastClickTime = Time.time;
                   col =  StartCoroutine("DoClick");
               }
               else
               {
                   if (Time.time - lastClickTime < clickInterval)
                   {
                       if (col != null)
                       {
                           StopCoroutine(col);
                           col = null;
                       }

                       onDoubleClick.Invoke();
                       
                   }

                   lastClickTime = 0;
                   clickCount = 0;
               }
             
           }

           draged = false;

       }
       
       

       private System.Collections.IEnumerator DoClick()
       {
           // Waits 0.1 s beyond clickInterval so a second release can cancel the click before it
           // fires.
           yield return new WaitForSeconds(clickInterval+0.1f);
           
           onClick.Invoke();
          
           lastClickTime = 0;
           clickCount = 0;
           yield return null;
       }


       

       public void OnPointerExit(PointerEventData data)
       {
           this.data = null;
           isDown = false;
           // Leaving the element cancels the hold and click counting, but a click coroutine that
           // is already scheduled keeps running.
           clickCount = 0;
       }

       private bool draged = false;
       private Coroutine col;
       


       
       public void OnDrag(PointerEventData data)
       {
        
           // Any drag keeps the release from counting as a click, while only a long-pressed
           // gesture forwards to onDrag.
           draged = true;
           if (!isPressed)
               return;
           if (onDrag != null) onDrag(data);
       }

       public void OnEndDrag(PointerEventData data)
       {
           if (!isPressed)
               return;
           isPressed = false;

           if (onEndDrag != null) onEndDrag(data);
       }
   }
}
