/*
 * Drives a floating damage label: each frame it moves along local y and z at 1.5 times its speed
 * fields and fades out, and printDamage writes " -" plus the amount, or Miss for -1, and then
 * destroys the object.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class hitText : MonoBehaviour
{
	public float fontSize;

	public int damage;

	public float speedY;

	public float speedZ;

	public Color color;

	public virtual void Start()
	{
		((TextMesh)gameObject.GetComponent(typeof(TextMesh))).fontSize = (int)(Screen.height * fontSize);
	}

	public virtual void Update()
	{
		transform.Translate(0f, Time.deltaTime * speedY * 1.5f, Time.deltaTime * speedZ * 1.5f);
		// Alpha falls by 2 per second, so a fully opaque label disappears in 0.5 seconds.
		float a = ((TextMesh)gameObject.GetComponent(typeof(TextMesh))).color.a - Time.deltaTime * 2f;
		Color textColor = ((TextMesh)gameObject.GetComponent(typeof(TextMesh))).color;
		textColor.a = a;
		((TextMesh)gameObject.GetComponent(typeof(TextMesh))).color = textColor;
	}

	public virtual IEnumerator printDamage(int damage)
	{
		if (damage != -1)
		{
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(" -", damage);
			yield return new WaitForSeconds(0.5f);
			UnityEngine.Object.Destroy(gameObject);
		}
		else if (damage == -1)
		{
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).color = color;
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = "Miss";
			yield return new WaitForSeconds(1f);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
