/*
 * Turns an upward touch swipe into a shot. While dragging, it updates the global power slider and
 * fires early once the touch has lasted over a second and the slider is past 0.2. Otherwise,
 * releasing the touch fires the shot. SwipeIt converts the drag into a power clamped to 0.75–1.15
 * and a sideways angle clamped to ±0.4, then raises onSwipe.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour {

	public float bestSwipe;


	Vector2 startPos, endPos, difference;
    bool isDrag;
    float nextSwipe;
    bool isSwiped;
	float shootPower;
	float rightAngle;

	public static event OnSwipe onSwipe;
	public delegate void OnSwipe(float shootPower, float rightAngle);

	void  Start () {

	}



    void OnDrag(Vector2 delta)
    {
        if (!isDrag)
        {
            return;
        }

        endPos = Input.GetTouch(0).position;
        difference = endPos - startPos;
		// Power is the swipe's share of screen height divided by bestSwipe. For example, a
		// half-screen swipe with bestSwipe 50 gives 100*0.5/50 = 1.
		shootPower = 100 * difference.y / Screen.height / bestSwipe;
		shootPower = Mathf.Clamp(shootPower, 0, 1.5f);
		
		if(Global.CAN_SWIPE)
			Global.POWER_SLIDER.sliderValue = (shootPower > 1.0f) ? ((shootPower - 1.0f) + .5f) :( shootPower * .5f) ;

        if (Time.time > nextSwipe && Global.CAN_SWIPE && Global.POWER_SLIDER.sliderValue > .2f) // if swipe is not longer than 1 seconds
        {
			shootPower = Mathf.Clamp(shootPower, .75f, 1.15f);

            isDrag = false;
            isSwiped = true;
            SwipeIt();
        }
    }

	void OnPress(bool isPressed)
	{
		//-- Mouse down
		if (isPressed)
		{
            isSwiped = false;
            isDrag= true;
            // Early firing from OnDrag is allowed only after one second has passed since touch
            // down.
            nextSwipe = Time.time + 1;

			startPos = Input.GetTouch(0).position;
		}
		else // -- Mouse up
		{
            isDrag = false;
			endPos = Input.GetTouch(0).position;

			difference = endPos - startPos;

			// isSwiped stops a release from firing a second shot after OnDrag has already fired
			// one.
			if (!isSwiped && Global.CAN_SWIPE && Global.POWER_SLIDER.sliderValue > .2f)
			{
				SwipeIt();

			}
		}
	}

	void SwipeIt()
	{
		// Swipes shorter than 5% of the screen height are ignored.
		if (difference.y > 0.05 * Screen.height)
		{
			shootPower = 100 * difference.y / Screen.height / bestSwipe;
			shootPower = Mathf.Clamp(shootPower, .75f, 1.15f);
			// The horizontal offset becomes a fraction of screen width. For example, a drag of 0.1
			// width to the right gives 1.1, and then 0.1 after the next line.
			rightAngle = (Screen.width + difference.x) / Screen.width;
			rightAngle = (rightAngle > 1) ? ( rightAngle - 1 )  : (-1 + rightAngle);
			rightAngle = Mathf.Clamp(rightAngle, -.4f, .4f);
			
			if (onSwipe != null && Global.CAN_SWIPE)
			{
				onSwipe(shootPower, rightAngle);
			}
		}
	}
}
