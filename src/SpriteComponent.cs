/*
 * Moves a sprite through a list of target points and plays a timed sequence of animations. Delays
 * and durations can be randomised at start. Start moves the sprite renderer and scale from this
 * object onto its Object/sprite children and moves this object's position onto Object, so motion
 * happens on Object and flipping on sprite. MovePosition sets a speed for the current target,
 * Update drives Object toward it, and NextPosition advances tMove and schedules the next move,
 * looping between two indices when both loop bounds are set. StartAnimation and StopAnimation step
 * through animationName in the same way, each with its own delays.
 */
using UnityEngine;
public class SpriteComponent : MonoBehaviour
{
    float dist;
    Vector2 myPosition;

    public bool applyPos;
    public int targetIndex;
    public bool setOnScene;

    public float minDelay0;
    public float maxDelay0;
    public float minDelay;
    public float maxDelay;
    public float [] moveDelay;

    public float minSec0;
    public float maxSec0;
    public float minSec;
    public float maxSec;
    public float [] moveSec;
    public Vector2 [] target;
    public bool []rot;
    public float minX = -2f;
    public float maxX = 2f;
    public float minY = -2f;
    public float maxY = 2f;

    public string minIndexLoop;
    public string maxIndexLoop;

    public string [] animationNames;
    public float minAnimationDelay;
    public float maxAnimationDelay;
    public float [] animationDelay;
    public float minAnimationSec;
    public float maxAnimationSec;
    public float [] animationSec;
    public bool randomAnimation;
    public string [] animationName;

    public bool enable;
    public int tMove;
    int tAnimation;
    float speed;
    float startTime;
    float minDist;
    float lerpSpeed;

    bool onLoop;
    bool ease;
    bool onInvoke;

    Vector3 hpos;
    Vector2 Direction;

    Transform obj;
    Transform sprite;

    void Start ()
    {
        // Randomising runs only when a range is non-empty. SetDelay and SetSec fill from index 1,
        // leaving index 0 to SetDelay0 and SetSec0.
        if( minDelay != maxDelay ){ SetDelay(); }
        if( minSec != maxSec ){ SetSec(); }
        if( minDelay0 != maxDelay0 ){ SetDelay0(); }
        if( minSec0 != maxSec0 ){ SetSec0(); }
        if( minAnimationDelay != maxAnimationDelay ){ SetAnimationDelay(); }
        if( minAnimationSec != maxAnimationSec ){ SetAnimationSec(); }
        if( randomAnimation ){ SetAnimationName(); }

        minDist = 0.2f;
        // NextPosition parses the loop bounds with int.Parse, so when both are set they must hold
        // integers.
        if( minIndexLoop != string.Empty && maxIndexLoop != string.Empty ){ onLoop = true; }

        obj = transform.FindChild( "Object" );
        sprite = obj.FindChild( "sprite" ) ;
        // The root's scale is handed to sprite, and the root and Object are reset to one, so the
        // flip in MovePosition works on sprite's own scale.
        sprite.localScale = transform.localScale;
        transform.localScale = Vector3.one;
        obj.localScale = Vector3.one;

        sprite.gameObject.AddComponent<SpriteRenderer>();
        sprite.GetComponent<SpriteRenderer>().sprite = transform.GetComponent<SpriteRenderer>().sprite;
        sprite.GetComponent<SpriteRenderer>().color = transform.GetComponent<SpriteRenderer>().color;
        Destroy( transform.GetComponent<SpriteRenderer>() );
        
        // With a choob child, a collider is added to the root, its size is copied onto a new
        // collider on sprite, and the root's collider is removed. Sprite then takes the moving tag
        // and a LetToMove limited to minX..maxX and minY..maxY.
        if( sprite.FindChild( "choob" ) )
        {
            transform.gameObject.AddComponent<BoxCollider2D>();
            Vector2 temp = transform.GetComponent<BoxCollider2D>().size;
            sprite.gameObject.AddComponent<BoxCollider2D>();
            sprite.GetComponent<BoxCollider2D>().size = temp;
            sprite.tag = "moving";
            transform.tag = "Untagged";
            Destroy( transform.collider2D );
            LetToMove n = sprite.gameObject.AddComponent<LetToMove>();
            n.minX = minX;
            n.minY = minY;
            n.maxX = maxX;
            n.maxY = maxY;
        }

        // Object takes the world x and y, sprite keeps the world z, and the root goes to the
        // origin. myPosition then marks where the first leg starts.
        sprite.localPosition = new Vector3( 0, 0, transform.position.z );
        obj.localPosition = new Vector3( transform.position.x, transform.position.y, 0 );
        transform.position = Vector3.zero;
        myPosition = obj.localPosition;
        // Both sequences start at index 0, so animationDelay needs an entry 0 whenever
        // animationName is non-empty, and moveDelay needs one whenever target is non-empty.
        if( animationName.Length > 0 ){ Invoke( "StartAnimation", animationDelay[0] ); }
        if( target.Length > 0 ){ Invoke( "MovePosition", moveDelay[0] ); }
    }

    void Update ()
    {
        if( !enable ){ return; }
        // speed is zero between legs, so nothing moves until MovePosition sets it.
        if( speed > 0 )
        {
            dist = Vector2.Distance( obj.localPosition, target[tMove] );
            dist = Mathf.Abs( dist );
            // Farther than one unit away, Object moves along its own x axis, which GetAngle has
            // turned toward the target.
            if( dist > 1.0f )
            {
                obj.Translate( speed * Time.deltaTime, 0, 0 );
            }
            else if( speed > 0.05f )
            {
                // Within one unit, Object eases in by lerp, and NextPosition is scheduled one
                // second later; onInvoke makes sure it is scheduled only once.
                if( !onInvoke ){ Invoke( "NextPosition" , 1f ); onInvoke = true; }
                obj.position = Vector3.Lerp( obj.position, target[tMove], lerpSpeed * Time.deltaTime );
            }
            else 
            {
                // A leg slower than 0.05 units per second skips the easing and advances at once.
                NextPosition();
            }
        }
    }

    /// <summary>
    /// Clears speed and rotation, tags the root as moving, then schedules the move to the next
    /// target after its moveDelay.
    /// </summary>
    void NextPosition ()
    {
        if( !enable ){ return; }
        onInvoke = false;
        speed = 0;
        transform.tag = "moving";
        obj.eulerAngles = Vector3.zero;
        sprite.eulerAngles = Vector3.zero;

        tMove++;
        // Example with loop bounds 2 and 4: tMove runs 0, 1, 2, 3, 4, then 5 wraps to 2, so
        // targets 2 to 4 repeat.
        if( onLoop && tMove > int.Parse( minIndexLoop ) )
        {
            if( tMove > int.Parse( maxIndexLoop ) ){ tMove = int.Parse( minIndexLoop ); }  
            Invoke( "MovePosition", moveDelay[ tMove ] );
        }
        else if( tMove < target.Length ) 
        {
            // Past the last target nothing more is scheduled, so the sprite stays at the end.
            Invoke( "MovePosition", moveDelay[ tMove ] );
        }
    }

    void MovePosition ()
    {
        if( !enable ){ return; }
        // rot entries flip the sprite horizontally for that leg. Targets past the end of rot keep
        // the current facing.
        if( tMove < rot.Length )
        {
            Vector3 newScale = sprite.localScale;
            if( rot[ tMove ] ){ newScale.x = -Mathf.Abs( newScale.x ); }
            else { newScale.x = Mathf.Abs( newScale.x ); }
            sprite.localScale = newScale;
        }
        // Leg length is measured from the previous target, not from Object's actual position.
        float dist = Mathf.Abs( Vector2.Distance( myPosition, target[tMove] ) );
        myPosition = target[tMove];
        if( moveSec[ tMove ] > 0 )
        {
            // Example: a 4-unit leg with moveSec 2 gives speed 2. If Object is 4 units away,
            // lerpSpeed is 2/4*3+1 = 2.5.
            speed = dist / moveSec[ tMove ];
            float targetDistance = Vector3.Distance( target[tMove], obj.position );
            lerpSpeed = ( speed / targetDistance * 3 ) + 1;
            GetAngle();
        }
        else 
        {
            // A moveSec of zero or less jumps straight to the target and advances at once.
            obj.localPosition = myPosition;
            NextPosition();
        }
    }

    /// <summary>
    /// Builds a direction from the slope to the target, with its larger component set to ±1, and
    /// flips it when the target lies to the left. It then turns Object to that angle while keeping
    /// sprite unrotated. A zero offset matches no branch and reuses the previous Direction.
    /// </summary>
    void GetAngle ()
    {
        Vector2 myPos = obj.position;
        Vector2 targetAngle = target[tMove] - myPos;
        float tan = targetAngle.y / targetAngle.x;

        if( tan >= 1 ){ Direction.x = 1 / tan; Direction.y = 1; }
        else if( tan < 1 && tan >= 0 ){ Direction.y = tan; Direction.x = 1; }
        else if( tan <= -1 ){ Direction.x = -1 / tan; Direction.y = -1; }
        else if( tan > -1 && tan <= 0 ){ Direction.y = tan; Direction.x = 1; }

        if( targetAngle.x < 0 ){ Direction *= -1; }

        // Example: an offset of (-2,-1) gives tan 0.5 and Direction (1,0.5), which is flipped to
        // (-1,-0.5), so Object turns to about -153 degrees.
        float angle = Mathf.Atan2( Direction.y, Direction.x ) * Mathf.Rad2Deg;
        obj.eulerAngles = new Vector3( 0, 0, angle );
        sprite.eulerAngles = Vector3.zero;
    }

    void StartAnimation ()
    {
        // Without a positive duration, the sequence stops at this animation, because only
        // StopAnimation moves on to the next one.
        if( tAnimation >= animationName.Length ){ return; }
        if( animationName[ tAnimation ] != string.Empty ){ transform.animation.Play( animationName[ tAnimation ] ); }
        if( animationSec[ tAnimation ] > 0 ){ Invoke( "StopAnimation", animationSec[ tAnimation ] ); }
    }

    void StopAnimation ()
    {
        transform.animation.Stop();
        // The root is put back at the origin after each animation, where Start placed it.
        transform.position = Vector3.zero;
        tAnimation ++;
        if( tAnimation < animationName.Length ){ Invoke( "StartAnimation", animationDelay[ tAnimation ] ); }
    }

    /// <summary>
    /// Stops Update, NextPosition and MovePosition; animations that are already scheduled still
    /// run.
    /// </summary>
    void OnEndLevel ()
    {
        enable = false;
    }

    /// <summary>
    /// Runs in the editor. applyPos records the current position into target[targetIndex], and
    /// setOnScene moves the object onto that stored point.
    /// </summary>
    void OnDrawGizmos ()
    {
        if( applyPos )
        {
            target[ targetIndex ] = transform.position;
        }
        if( setOnScene )
        {
            transform.position = target[ targetIndex ];
        }
    }

    void SetDelay0 ()
    {
        moveDelay[0] = Random.Range( minDelay0, maxDelay0 ) ;
    }

    void SetSec0 ()
    {
        moveSec[0] =  Random.Range( minSec0, maxSec0 ) ;
    }

    /// <summary>
    /// Index 0 is left to SetDelay0, so the first delay can use its own range.
    /// </summary>
    void SetDelay ()
    {
        for( int a = 1; a < moveDelay.Length; a++ ){ moveDelay[ a ] = Random.Range( minDelay, maxDelay ); }
    }

    void SetSec ()
    {
        for( int a = 1; a < moveSec.Length; a++){ moveSec[ a ] = Random.Range( minSec, maxSec ); }
    }

    void SetAnimationDelay ()
    {
        for( int a = 0; a < animationDelay.Length; a++ ){ animationDelay[ a ] = Random.Range( minAnimationDelay, maxAnimationDelay ); }
    }

    void SetAnimationSec ()
    {
        for( int a = 0; a < animationSec.Length; a++){ animationSec[ a ] = Random.Range( minAnimationSec, maxAnimationSec ); }
    }

    void SetAnimationName ()
    {
        // Each slot gets a name drawn from animationNames. Integer Random.Range excludes its upper
        // bound, so every drawn index is valid.
        for( int a = 0; a < animationName.Length; a++ )
        { 
            int randomAnimation = Random.Range( 0, animationNames.Length );
            animationName[ a ] = animationNames[ randomAnimation ]; 
        }
    }
}
