/*
 * Turns a collider-backed object into a button: on press and on release it punch-scales the object
 * and sends a named message to TargetObject, optionally with a string parameter. Each punch
 * tween's completion reopens both the press and release flags, so the tween paces how often
 * actions can fire.
 */
using UnityEngine;
using DG.Tweening; 

public class ButtonClick : MonoBehaviour 
{

	public GameObject TargetObject;
	public string ActionUpMethodCall;
	public string ActionDownMethodCall;

	/// <summary>
	/// "-1" means no parameter was set; any other value, even an empty string, is passed as the
	/// message argument.
	/// </summary>
	public string ItemDownParam = "-1";    
	public string ItemUpParam = "-1";

	bool isClickable = true;
	bool isUpClickable = true;

	void OnEnable () {

	}
	
	void OnDisable () {


	}

    void OnMouseDown()
    {  
        if (gameObject.GetComponent<ButtonClick>().enabled == true)
        {
            Vector2 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // With a zero direction the ray only tests the pointer's point, so the press counts
            // when any 2D collider lies there, not only this one.
            if (Physics2D.Raycast(position, Vector2.zero).collider != null)
            {
                if (string.IsNullOrEmpty(ActionDownMethodCall) == false)
                {
                    if (isClickable == true)
                    {

                        // Presses are locked until the punch tween completes, so repeated taps
                        // within 0.2 s are ignored. The up has a flag of its own, so the up of
                        // the same tap still runs.
                        isClickable = false;

                        ShakeScale();

                        // With the default "-1", the down action is sent with no parameter.
                        if (ItemDownParam.Equals("-1"))
                        {
                            if (ActionDownMethodCall.Equals(string.Empty) == false)
                            {
                                TargetObject.SendMessage(ActionDownMethodCall);
                            }
                        }
                        else
                        {
                            if (ActionDownMethodCall.Equals(string.Empty) == false)
                            {
                                TargetObject.SendMessage(ActionDownMethodCall, ItemDownParam);
                            }
                        }
                    }
                }
            }
        }
    }

    void OnMouseUp()
	{

        if (gameObject.GetComponent<ButtonClick>().enabled == true)
        {
            
            Vector2 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (Physics2D.Raycast(position, Vector2.zero).collider != null)
            {
                if (string.IsNullOrEmpty(ActionUpMethodCall) == false)
                {
                
                    if (isUpClickable == true)
                    {
                        // Stays cleared until a punch completes; when the down action already
                        // punched, that tween's completion reopens this flag.
                        isUpClickable = false;

                        // Unless a down action of this tap has already punched the button.
                        if (isClickable == true)
                            ShakeScale();

                        // Unlike the down action, the default case passes this GameObject, so the
                        // receiver's method must accept one argument.
                        if (ItemUpParam.Equals("-1"))
                        {
                            if (ActionUpMethodCall.Equals(string.Empty) == false)
                            {
                                TargetObject.SendMessage(ActionUpMethodCall, this.gameObject);
                            }
                        }
                        else
                        {
                            if (ActionUpMethodCall.Equals(string.Empty) == false)
                            {
                                TargetObject.SendMessage(ActionUpMethodCall, ItemUpParam);
                            }
                        }
                    }
                }
            }
        }

    }

    void ShakeScale()
    {      
        // SetRelative makes the punch relative to the current scale; this completion callback is
        // the only place either flag is set back to true.
        transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 0.2f).SetRelative().OnComplete(() => { isClickable = true; isUpClickable = true; });    
    }

   
    

}
