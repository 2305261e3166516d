/*
 * Pans the main orthographic camera with one-finger drags and zooms it with two-finger pinches,
 * read from Input.touches every frame.
 */
using UnityEngine;

public class movimentandocamera : MonoBehaviour
{
    public float movimentoX = 10;
    public float movimentoY = 10;
    public bool zoom = true;
    public float velocidadeZoom = 0.05f;
    private float zoomOut = 20f;
    private float zoomIn = 10f;
    private Camera _camera;
    public bool invertMoviX;
    public bool invertMoviY;

    void Start()
    {
        _camera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        // With zoom on, pan speed follows the view size, so drags feel similar at any zoom level.
        // For example, an orthographicSize of 10 gives a speed of 5.
        if(zoom)
        {
            movimentoX = _camera.orthographicSize / 2;
            movimentoY = _camera.orthographicSize / 2;
        }
        Touch[] myTouches = Input.touches;
        //Arrastar a camera
        if (myTouches.Length > 0)
        {
            if (myTouches.Length == 1 && myTouches[0].phase == TouchPhase.Moved)
            {
                float xMoveDelta = myTouches[0].deltaPosition.x * movimentoX * Time.deltaTime;
                // Movement is negated by default so the scene follows the finger. The invert flags
                // keep the raw direction instead.
                xMoveDelta = invertMoviX ? xMoveDelta : -xMoveDelta;
                float yMoveDelta = myTouches[0].deltaPosition.y * movimentoY * Time.deltaTime;
                yMoveDelta = invertMoviY ? yMoveDelta : -yMoveDelta;
                _camera.transform.position += new Vector3( xMoveDelta,yMoveDelta,0);
            }
            //Zoom in-Out //
            if (myTouches.Length == 2)
            {
                Touch firstTouch = myTouches[0];
                Touch secondTouch = myTouches[1];

                Vector2 firstPrevPos = firstTouch.position - firstTouch.deltaPosition;
                Vector2 secondPrevPos = secondTouch.position - secondTouch.deltaPosition;

                float prevDistance = (firstPrevPos - secondPrevPos).magnitude;
                float distance = (firstTouch.position - secondTouch.position).magnitude;
                // Fingers spreading from 100 to 120 pixels give a delta of -20. Multiplied by
                // 0.05, that shrinks the size by 1 and zooms in. The result is then kept between
                // zoomIn and zoomOut.
                float delta = prevDistance - distance;
                _camera.orthographicSize += delta * velocidadeZoom;
                _camera.orthographicSize = Mathf.Clamp(_camera.orthographicSize, zoomIn, zoomOut);
            }
        }
    }
}
