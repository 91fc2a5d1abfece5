/*
 * Turns touch and button input into movement, aiming, jumping, shooting and zooming on the
 * FPSController and GunHanddle cached in Awake. Update polls the four touch zones each frame.
 * OnGUI draws those zones plus two buttons that also call Shoot and Zoom.
 */
using UnityEngine;
[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
    private GunHanddle gunHanddle;
    //Read mobile input
    public TouchScreenVal touchMove, touchAim, touchShoot, touchZoom;
    public Texture2D ImgButton;
    public GUISkin skin;
    void Start()
    {
        Application.targetFrameRate = 60;
        Screen.lockCursor = true;
    }
    void Awake()
    {
        FPSmotor = GetComponent<FPSController>();
        gunHanddle = GetComponent<GunHanddle>();
    }
    private FPSController FPSmotor;
    public float TouchSensMult = 0.05f;

    void Update()
    {
        //Read touch input 
        Vector2 inputRot = touchAim.OnDragDirection(true);
        // The drag's y is negated and both axes are scaled, so with the default 0.05 a drag of
        // (10, 20) becomes (0.5, -1).
        FPSmotor.Aim(new Vector2(inputRot.x, -inputRot.y) * TouchSensMult);
        Vector2 inputMove = touchMove.OnTouchDirection(false);
        // Touch x and y map to world x and z, with no vertical movement.
        FPSmotor.Move(new Vector3(inputMove.x, 0, inputMove.y));
        FPSmotor.Jump(Input.GetButton("Jump"));
        if (touchShoot.OnTouchPress())
        {
            gunHanddle.Shoot();
        }
        if (touchZoom.OnTouchRelease())
        {
            gunHanddle.Zoom();
        }
    }
    private void OnGUI()
    {
        //Draw on screen control 
        if (MainGame.isPause || Global.isSucess || AttackOnPlayer.attack)
        {
            return;
        }
        touchMove.Draw();
        touchAim.Draw();
        touchShoot.Draw();
        touchZoom.Draw();

        // Rects are fractions of the screen size, so the buttons scale with resolution. The skin
        // needs at least five custom styles.
        if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.4f), string.Empty, skin.customStyles[3]))
        {
            print("Shoot button...");
            gunHanddle.Shoot();
        }
        if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.2f), string.Empty, skin.customStyles[4]))
        {
            print("Zoom Button...");
            gunHanddle.Zoom();
        }
    }
}
