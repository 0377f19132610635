/*
 * Shows the enemy's health as "VIT / totalVIT" in this object's GUIText, with font size and
 * position set as fractions of the screen height and width.
 */
using UnityEngine;

public class enemyHPText : MonoBehaviour
{
    public GameObject enemyGameObject;
    public int totalVIT, VIT;
    public float x, y;
    public float fontSize;

    void Start()
    {
        this.gameObject.guiText.fontSize = (int)(Screen.height * fontSize);
        this.gameObject.guiText.pixelOffset = new Vector2((Screen.width * x), (Screen.height * y));
        enemyController enemyControllerScript = (enemyController) enemyGameObject.GetComponent(typeof(enemyController));
        // The maximum is read once here, while the current VIT is re-read every frame.
        totalVIT = enemyControllerScript.totalVIT;
    }

    void Update()
    {
        // Reapplied each frame so the text follows screen size changes; fontSize 0.05 on a
        // 720-pixel-high screen gives 36.
        this.gameObject.guiText.fontSize = (int)(Screen.height * fontSize);
        this.gameObject.guiText.pixelOffset = new Vector2((Screen.width * x), (Screen.height * y));
        enemyController enemyControllerScript = (enemyController) enemyGameObject.GetComponent(typeof(enemyController));
        VIT = enemyControllerScript.VIT;
        this.gameObject.guiText.text = VIT + " / " + totalVIT;
    }
}
