/*
 * Slides, fades, radially fills or scales a UI element in on request and back out, driven by
 * iTween tweens. Awake caches the root canvas RectTransform. Start uses its size and the element's
 * pivot to work out the in-position, pushes the element off by addValue (or hides it), and may
 * play at once. Call tweens the element to its shown state and Reverse tweens it away, using the
 * values Start computed, so Start must run before either does anything useful. Setting MoveTo
 * skips all of that, and Call and Reverse move between Target_Pos and Start_Pos instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveUIBaseCanvas : MonoBehaviour
{

    public enum EffectType { left, right, up, down, alphaFade, directPlay,scale,clockRadius }
    public EffectType effect;
    /// <summary>
    /// Distance in canvas units that Start pushes the element away before Call brings it in;
    /// Reverse also uses it to move the element back out.
    /// </summary>
    public float addValue = 400.0f;

    public bool directPlay;
    /// <summary>
    /// Tween duration for Call and for most of Reverse; Start turns 0 into 1 second.
    /// </summary>
    public float time;
    /// <summary>
    /// Duration used only by the scale branch of Reverse.
    /// </summary>
    public float revTime;
    public float delay;
    public float revdelay;
    /// <summary>
    /// Local x target for Call, derived from the pivot and half the parent width; it stays 0 if the
    /// pivot x is neither 0 nor 1.
    /// </summary>
    private float _valX;
    private float _valY;
    private float _colorValue;
    private float _revValX;
    private float _revValY;
    /// <summary>
    /// Final alpha or fill amount reached by Call and the starting value for Reverse.
    /// </summary>
    public float Aplhaval;
    public iTween.EaseType effectType;
    public iTween.EaseType revEffectType;
    public iTween.LoopType loopType;

    private bool xDir;
    private bool yDir;

    private bool leftAnchor;
    private bool rightAnchor;
    private bool upAnchor;
    private bool downAnchor;

    private RectTransform _thisTrans;

    private float _parentHeight;
    private float _parentWidth;

    private RectTransform _parent;

    private Vector3 _anchoredPos;

    private Image _img;

    public bool MoveTo;
    public Vector3 Target_Pos;
    public Vector3 Start_Pos;


    void Awake() {
        // Only the hierarchy root is used, so its rect size, not the direct parent's, drives the
        // offsets.
        _parent = transform.root.GetComponent<RectTransform>();
    }
    void Start()
    {
        // With MoveTo set, nothing below runs, so xDir and yDir stay false and only Target_Pos and
        // Start_Pos drive the moves.
        if (MoveTo)
        {
            return;
        }
        
       

        if (effect == EffectType.alphaFade || effect == EffectType.clockRadius)
        {
            _img = GetComponent<Image>();
        }

        _thisTrans = gameObject.GetComponent<RectTransform>();

        _parentHeight = _parent.rect.height;
        _parentWidth = _parent.rect.width;

        // A zero-sized root rect falls back to 1280 by 800 so the half-size offsets are not zero.
        _parentWidth = _parentWidth == 0 ? 1280 : _parentWidth;
        _parentHeight = _parentHeight == 0 ? 800 : _parentHeight;

        time = time == 0 ? 1f : time;

        if (effect == EffectType.left || effect == EffectType.right) {
            xDir = true;
        }
        else
        {
            xDir = false;
        }

        if (effect == EffectType.up || effect == EffectType.down)
        {
            yDir = true;

        }
        else {
            yDir = false;
        }
       
        _anchoredPos = _thisTrans.anchoredPosition;



        // Only exact pivots of 0 or 1 set the anchor flags. A pivot of 0.5 sets none, so _valX and
        // _valY stay 0.
        if(_thisTrans.pivot.x == 1)
        {
            rightAnchor = true;
            leftAnchor = false;

        }

        if (_thisTrans.pivot.x == 0)
        {
            rightAnchor = false;
            leftAnchor = true;

        }

        if (_thisTrans.pivot.y == 0)
        {
            downAnchor = true;
            upAnchor = false;
        }

        if (_thisTrans.pivot.y == 1)
        {
            downAnchor = false;
            upAnchor = true;
        }

        if(leftAnchor)
        {
            
            // Example: width 1280, anchored x 100 and a left pivot give a target local x of 100 -
            // 640 = -540.
            _valX = _anchoredPos.x - (_parentWidth / 2);
            _revValX = _anchoredPos.x + (_parentWidth / 2);

        }

        if(rightAnchor)
        {
            _valX = _parentWidth / 2 + _anchoredPos.x;
            _revValX = _parentWidth / 2 + _anchoredPos.x;

        }

        if(downAnchor)
        {
            _valY = _anchoredPos.y - (_parentHeight / 2);
            _revValY = _anchoredPos.y + (_parentHeight / 2);
        }

        if(upAnchor)
        {
            _valY = _anchoredPos.y + (_parentHeight / 2);
            _revValY = _anchoredPos.y - (_parentHeight / 2);
        }

        // The element is pushed off here and tweened back by Call. Example: effect left, addValue
        // 400 and anchored x 100 start it at -300.
        if (effect == EffectType.left)
        {
            _anchoredPos.x -= addValue;
        }

        if (effect == EffectType.right) {
            _anchoredPos.x += addValue;
        }

        if (effect == EffectType.up) {
            _anchoredPos.y += addValue;
        }

        if (effect == EffectType.down) {
            _anchoredPos.y -= addValue;
        }

        if (effect == EffectType.alphaFade) {
            // Starts fully transparent and tints the image white; ChangeVal keeps the white tint.
            _img.color = new Color(1,1,1,0);
        }

        if (effect == EffectType.clockRadius) {
            _img.fillAmount = 0;
        }

        if (effect == EffectType.scale) {

            _thisTrans.localScale = Vector3.zero;

        }

        // Writes back the offset position; for fade, fill and scale effects this leaves the
        // position unchanged.
        _thisTrans.anchoredPosition = _anchoredPos;


        if(directPlay)
        {
            Call();

        }



    }

    void Update() {

        // Keyboard shortcuts that play the reverse (R) and forward (C) animations at runtime.
        if (Input.GetKeyDown(KeyCode.R)) {
            Reverse();
        }

        if (Input.GetKeyDown(KeyCode.C)) {
            Call();
        }

    }
   
    public void Call()
    {

        if (MoveTo)
        {
            Debug.Log("Move");
            // Target_Pos is applied as a local position, not an anchored position.
            iTween.MoveTo(this.gameObject, iTween.Hash("position", Target_Pos, "time", time, "delay", delay, "easetype", effectType,"islocal",true));     

        }

        if (xDir)
        {
            if (effect == EffectType.left)
            {
                // The "x" value goes through iTween as a local position. Both branches send the
                // same target.
                iTween.MoveTo(this.gameObject, iTween.Hash("x", _valX, "looptype", loopType, "time", time, "easeType", effectType, "delay", delay, "islocal", true));
            }
            else
            {
                iTween.MoveTo(this.gameObject, iTween.Hash("x", _valX, "looptype", loopType, "time", time, "easeType", effectType, "delay", delay,"islocal",true));
            }

        }

        if(yDir)
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("y", _valY, "looptype", loopType, "time", time, "easeType", effectType, "delay", delay,"islocal",true));
        }

        if(effect == EffectType.alphaFade || effect == EffectType.clockRadius) {
            // iTween calls ChangeVal by name on each update with the tweened value from 0 to
            // Aplhaval.
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", Aplhaval, "looptype", loopType, "time", time, "easeType", effectType, "delay", delay, "onupdate", "ChangeVal"));
        }

        if (effect == EffectType.scale)
        {

            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1,"y",1,"z",1, "time", time,"easetype",effectType,"delay",delay));


        }
    }

    void ChangeVal(float newVal) {

        if (effect == EffectType.alphaFade) {
            // Alpha fade rebuilds the color as white, so any RGB tint on the image is replaced.
            _img.color = new Color(1,1,1, newVal);
        }

        if (effect == EffectType.clockRadius)
        {
            _img.fillAmount = newVal;
        }
       
    }


    /// <summary>
    /// Mirrors Call but waits revdelay. Only the scale branch uses revTime and revEffectType; the
    /// others reuse time and effectType.
    /// </summary>
    public void Reverse()
    {

        if (MoveTo)
        {
            Debug.Log("Move Rev");
            iTween.MoveTo(this.gameObject, iTween.Hash("position", Start_Pos, "time", time, "delay", delay, "easetype", effectType,"islocal",true));     

        }

        if (xDir)
        {
            if (effect == EffectType.left)
            {
                // A left slide exits further left, past its in-position. The else branch exits
                // right.
                iTween.MoveTo(this.gameObject, iTween.Hash("x", _valX - addValue, "looptype", loopType, "time", time, "easeType", effectType, "delay", revdelay,"islocal",true));
            }
            else
            {
                iTween.MoveTo(this.gameObject, iTween.Hash("x", _valX + addValue, "looptype", loopType, "time", time, "easeType", effectType, "delay", revdelay,"islocal",true));
            }
        }

        if (yDir)
        {
            // A down slide exits downward. An up slide goes to the else branch and exits upward.
            if(effect == EffectType.down )
            {
                iTween.MoveTo(this.gameObject, iTween.Hash("y", _valY - addValue, "looptype", loopType, "time",time, "easeType", effectType, "delay", revdelay,"islocal",true));

            }
            else
            {
                iTween.MoveTo(this.gameObject, iTween.Hash("y", _valY + addValue, "looptype", loopType, "time", time, "easeType", effectType, "delay", revdelay, "islocal", true));
            }
           
        }


        if (effect == EffectType.alphaFade || effect == EffectType.clockRadius)
        {
            iTween.ValueTo(this.gameObject, iTween.Hash("from",Aplhaval, "to", 0, "looptype", loopType, "time", time, "easeType", effectType, "delay", revdelay, "onupdate", "ChangeVal"));
        }

        if (effect == EffectType.scale)
        {

            // Shrinks back to zero scale, the same state Start set for the scale effect.
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", revTime, "easetype", revEffectType, "delay", revdelay));
        }
    }

    

}
