/*
 * Extension methods that set a Slider, Toggle or InputField value without notifying its
 * onValueChanged listeners: each call swaps in a listener-free event, assigns the value, then puts
 * the original event back.
 */
using UnityEngine.UI;

public static class UIEventSyncExtensions
{
    private static Slider.SliderEvent emptySliderEvent = new Slider.SliderEvent();
    public static void SetValue(this Slider instance, float value)
    {
        Slider.SliderEvent e = instance.onValueChanged;
        // Swapping the whole event object, rather than removing listeners, keeps the caller's
        // registered listeners intact in e so they resume after the assignment.
        instance.onValueChanged = emptySliderEvent;
        instance.value = value;
        instance.onValueChanged = e;
    }
    private static Toggle.ToggleEvent emptyToggleEvent = new Toggle.ToggleEvent();
    public static void SetValue(this Toggle instance, bool value)
    {
        Toggle.ToggleEvent e = instance.onValueChanged;
        instance.onValueChanged = emptyToggleEvent;
        instance.isOn = value;
        instance.onValueChanged = e;
    }

    private static InputField.OnChangeEvent emptyInputFieldEvent = new InputField.OnChangeEvent();
    public static void SetValue(this InputField instance, string value)
    {
        InputField.OnChangeEvent e = instance.onValueChanged;
        instance.onValueChanged = emptyInputFieldEvent;
        instance.text = value;
        instance.onValueChanged = e;

    }
}
