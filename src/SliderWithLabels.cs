/*
 * Slider that writes its value into the last child Text, rounded when wholeNumbers is set.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

public class SliderWithLabels : Slider
{
    Text valueLabel; 
    
    new void Awake ()
    {
        base.Awake();
       
        valueLabel = GetComponentsInChildren<Text>().Last();
        // Reassigning runs the overridden setter, so the label shows the initial value.
        value = value; // Refresh label
    }

    public override float value 
    { 
        get 
        { 
            return base.value; 
        } 
        
        set 
        { 
            base.value = value; 
            valueLabel.text = (wholeNumbers ? Mathf.RoundToInt(value) : value).ToString(); 
        } 
    }
}
