/*
 * Draws a centred immediate-mode menu whose button sizes follow the current screen size every
 * frame. State 0 shows play and quit buttons. Pressing Escape switches to state 1, which shows
 * only quit.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
	public int tamTelaX;
	public int tamTelaY;
	public int menu = 0;
	public Rect botao;
	public int tamBotaoX;
	public int tamBotaoY;
	public GUISkin skin;
	
	public void Start ()
	{
		tamTelaX = Screen.width /2;
		tamTelaY = Screen.height/2;
		
		// Each button is a fifth of half the screen: a 1920-pixel-wide screen gives 960, so the
		// button is 192 pixels wide.
		tamBotaoX = tamTelaX/5;
		tamBotaoY = tamTelaY/5;
	}

	public void Update ()
	{
		if (Input.GetKey(KeyCode.Escape))
			menu = 1;
		AtualizaTamanhoTela();
	}
	public void AtualizaTamanhoTela()
	{
		tamTelaX = Screen.width /2;
		tamTelaY = Screen.height/2;
		
		tamBotaoX = tamTelaX/5;
		tamBotaoY = tamTelaY/5;
	}
	public void OnGUI ()
	{
		GUI.skin = skin;
		if (menu == 0)
		{
			// Play sits left of and above the centre; quit sits directly below it.
			if (GUI.Button (new Rect (tamTelaX - tamBotaoX,tamTelaY - tamBotaoY,tamBotaoX,tamBotaoY),"Jogar"))
				Application.LoadLevel(1);
			if (GUI.Button (new Rect (tamTelaX - tamBotaoX,tamTelaY,tamBotaoX,tamBotaoY),"Sair"))
				Application.Quit();
		}
		if (menu == 1)
		{
			if (GUI.Button (new Rect (tamTelaX - tamBotaoX,tamTelaY,tamBotaoX,tamBotaoY),"Sair"))
				Application.Quit();
		}		
	}
}
