/*
 * Gives each easing curve an explicit number from 0 to 26, so stored or sent values stay the same
 * if members are reordered; Custom is 0 and so is the value of an unset field.
 */
namespace FENVAVEL.Data
{
    public enum EasingCurveType
    { 
        Custom = 0,
        Linear = 1,
        Ease = 2,
        EaseIn = 3,
        EaseOut = 4,
        EaseInOut = 5,
        EaseInQuad = 6,
        EaseInCubic = 7,
        EaseInQuart = 8,
        EaseInQuint = 9,
        EaseInSine = 10,
        EaseInExpo = 11,
        EaseInCirc = 12,
        EaseOutQuad = 13,
        EaseOutCubic = 14,
        EaseOutQuart = 15,
        EaseOutQuint = 16,
        EaseOutSine = 17,
        EaseOutExpo = 18,
        EaseOutCirc = 19,
        EaseInOutQuad = 20,
        EaseInOutCubic = 21,
        EaseInOutQuart = 22,
        EaseInOutQuint = 23,
        EaseInOutSine = 24,
        EaseInOutExpo = 25,
        EaseInOutCirc = 26,
    }    
}
