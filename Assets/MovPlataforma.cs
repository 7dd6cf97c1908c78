/*
 * Moves the object back and forth along each axis on its own, around its starting position, within
 * the configured limits. Every frame, for each axis, it steps by that axis's speed toward the
 * upper bound while the axis flag is true, and toward the lower bound while it is false. The flag
 * flips only when the position lands inside a one-unit window just short of the bound.
 */
using System;
using UnityEngine;

[Serializable]
public class MovPlataforma : MonoBehaviour
{
	public float movHori;
	public float movVert;
	public float movProf;
	
	public float limHori;
	public float limVert;
	public float limProf;
	
	public Vector3 posInit;
	public bool chegouX;
	public bool chegouY;
	public bool chegouZ;
	
	public void Start ()
	{	
		// The limits are measured from this world position, which is captured once at start.
		posInit = transform.position;

		// Starting true makes every axis head toward its positive limit first.
		chegouX = true;
		chegouY = true;
		chegouZ = true;
	}
	
	public void Update()
	{
		MovPlat();
	}
	
	public void MovPlat ()
	{

			if ((transform.position.x < posInit.x + limHori  - 1) && chegouX)
			{
				Vector3 posicao = transform.localPosition;
				posicao.x += movHori;
				transform.localPosition = posicao;
				// Example: with posInit.x 0, limHori 5 and movHori 0.3, the object moves right
				// while x is below 4. It reverses once a step lands x between 4 and 5.
				if ((transform.position.x > posInit.x + limHori  - 1) && (transform.position.x < posInit.x + limHori))
					chegouX = false;
			
			}
			else if ((transform.position.x > posInit.x - limHori  - 1) && !chegouX)
			{
				Vector3 posicao = transform.localPosition;
				posicao.x -= movHori;
				transform.localPosition = posicao;
				if ((transform.position.x > posInit.x - limHori - 1) && (transform.position.x < posInit.x - limHori))
				{
					chegouX = true;
				}
			}
			if ((transform.position.y < posInit.y + limVert  - 1) && chegouY)
			{
				Vector3 posicao = transform.localPosition;
				posicao.y += movVert;
				transform.localPosition = posicao;
				if ((transform.position.y > posInit.y + limVert  - 1) && (transform.position.y < posInit.y + limVert))
				{
					chegouY = false;
				}
			}
			else if ((transform.position.y > posInit.y - limVert  - 1) && !chegouY)
			{
				Vector3 posicao = transform.localPosition;
				posicao.y -= movVert;
				transform.localPosition = posicao;
				if ((transform.position.y > posInit.y - limVert - 1) && (transform.position.y < posInit.y - limVert))
				{
					chegouY = true;
				}
			}
			
			// With a limit of 1 or less, neither branch runs and the axis stays still.
			if ((transform.position.z < posInit.z + limProf  - 1) && chegouZ)
			{
				Vector3 posicao = transform.localPosition;
				posicao.z += movProf;
				transform.localPosition = posicao;
				if ((transform.position.z > posInit.z + limProf  - 1) && (transform.position.z < posInit.z + limProf))
					chegouZ = false;
			
			}
			else if ((transform.position.z > posInit.z - limProf  - 1) && !chegouZ)
			{
				Vector3 posicao = transform.localPosition;
				posicao.z -= movProf;
				transform.localPosition = posicao;
				if ((transform.position.z > posInit.z - limProf - 1) && (transform.position.z < posInit.z - limProf))
				{
					chegouZ = true;
				}
			}
		
	}
}
