/*
 * Draws the same dial-and-needle speedometer, but measures speed along the rigidbody's backward
 * axis, so motion toward -transform.forward reads as positive.
 */
using UnityEngine;

public class Speedo : MonoBehaviour
{
    public Texture2D dialTex;
    public Texture2D needleTex;
    public Vector2 dialPos;
    public float topSpeed;
    public float stopAngle;
    public float topSpeedAngle;
    float speed;

    void Update()
    {
        speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, -transform.forward);
    }

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(dialPos.x, dialPos.y, dialTex.width, dialTex.height), dialTex);

        Vector2 pivot = new Vector2(dialPos.x + dialTex.width / 2, dialPos.y + dialTex.height / 2);

        // The dial is recentred at the bottom middle of the screen. The pivot above used the
        // earlier position, so this new position applies from the next OnGUI call.
        dialPos.x = (Screen.width - dialTex.width) / 2;
        dialPos.y = Screen.height - dialTex.height;

        float normSpeed = speed / topSpeed;
        float rotz = Mathf.Lerp(stopAngle, topSpeedAngle, normSpeed);
        GUIUtility.RotateAroundPivot(rotz, pivot);

        GUI.DrawTexture(new Rect(pivot.x, pivot.y - needleTex.height / 2, needleTex.width, needleTex.height), needleTex);
    }
}
