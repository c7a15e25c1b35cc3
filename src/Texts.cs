/*
 * Holds the game's interface strings in English, Spanish and Portuguese tables that the static
 * constructor builds once, each keyed by a lowercased English phrase or short id. Awake keeps one
 * persistent instance and picks a table from the system language, falling back to English, while
 * SetEN, SetES and SetPT swap the public lang reference at any time. A lookup must use the
 * lowercased key, and lang stays null until Awake or a setter has run.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Script that handles current game language
/// </summary>
public class Texts : MonoBehaviour {

	/// <summary>
	/// Dictionary storing supported texts
	/// </summary>
	public static Dictionary<string, string> lang = null;

    /// <summary>
    /// Singleton instance
    /// </summary>
    private static Texts instance = null;

    /// <summary>
    /// English dictionary
    /// </summary>
    private static Dictionary<string, string> langEN;

    /// <summary>
    /// Spanish dictionary
    /// </summary>
    private static Dictionary<string, string> langES;

    /// <summary>
    /// Portuguese dictionary
    /// </summary>
    private static Dictionary<string, string> langPT;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static Texts Instance {
		// Returns the object that Awake registered; it is null before any Texts object has woken.
		get {
			return instance;
		}
	}

    /// <summary>
    /// Inits the texts of every language
    /// </summary>
    static Texts()
    {
        // Runs once, before the first use of any static member, so the tables exist even if SetES
        // or SetPT is called before Awake. Dictionary.Add throws on a repeated key, and an
        // exception here leaves the Texts type unusable for the rest of the run, so each key may
        // appear once per table.
        Dictionary<string, string> temp = new Dictionary<string, string>();
        // Keys go through ToLower so the source phrase can be written in its natural case; the
        // dictionary uses the default case-sensitive comparer, so a lookup must lowercase its key
        // the same way. ToLower and ToUpper follow the current culture.
        temp.Add("Play".ToLower(), "Play");
        temp.Add("Quit".ToLower(), "Quit");
        temp.Add("About".ToLower(), "About");
        temp.Add("Help".ToLower(), "Help");
		temp.Add("Options".ToLower(), "Options");
		temp.Add("A game by".ToLower(), "A game by");
		temp.Add("Music by".ToLower(), "Music by");
		temp.Add("Developed by".ToLower(), "Developed by");
		temp.Add("Ana Ruiz and Leo Marin".ToLower(), "Ana Ruiz and Leo Marin");
		// Example: the key becomes "select tower" and the English value "SELECT TOWER"; whether a
		// value is upper-cased is decided entry by entry, not per table.
		temp.Add("Select Tower".ToLower(), "Select Tower".ToUpper());
		// The line break is part of both key and value, so the key is "chocolate" and "tower"
		// joined by a newline, and a lookup has to include it.
		temp.Add("CHOCOLATE\nTOWER".ToLower(), "CHOCOLATE\nTOWER");
		temp.Add("CANDY\nTOWER".ToLower(), "CANDY\nTOWER");
		temp.Add("COTTON\nCANDY\nTOWER".ToLower(), "COTTON\nCANDY\nTOWER");
		temp.Add("Loading".ToLower(), "Loading".ToUpper());
		temp.Add("Continue".ToLower(), "Continue".ToUpper());
		temp.Add("Restart".ToLower(), "Restart".ToUpper());
		temp.Add("Menu".ToLower(), "Menu".ToUpper());
		temp.Add("Next".ToLower(), "Next".ToUpper());
		temp.Add("Select level".ToLower(), "Select level".ToUpper());
		temp.Add("Language".ToLower(), "Language");
		temp.Add("Sound".ToLower(), "Sound");
		temp.Add("How to play:".ToLower (), "How to play:");
		// The runs of spaces inside this key and value are kept; the key matches just when the
		// lookup reproduces every space and line break.
		temp.Add("Help Mr. Seed to gather all the jelly\nbeans scattered across three different\nworlds. Move yourself tapping      &\nJump tapping       and fire salt pressing".ToLower (), "Help Mr. Seed to gather all the jelly\nbeans scattered across three different\nworlds. Move yourself tapping      &\nJump tapping       and fire salt pressing");
		temp.Add("Will you get to the end?".ToLower (), "Will you get to the end?");
		temp.Add("Deactivate".ToLower (), "Deactivate");
		temp.Add("Activate".ToLower (), "Activate");
		temp.Add("Buy".ToLower (), "Buy");
		// A key need not equal its English value: this one is shorter than the text it yields, as
		// are the purchase prompt and no-thanks keys below.
		temp.Add("The store is not available".ToLower (), "The store is not available. Please try again");
		temp.Add("Thank you for your purchase".ToLower (), "Thank you for your purchase");
		temp.Add("Purchases".ToLower (), "Purchases");
		temp.Add("Did you enjoy the game".ToLower (), "Did you enjoy the game?\nYou can purchase 6 more\nchallenging levels with no ads\nby just tapping the button below.\nAre you going to miss it?!");
		temp.Add("Score:".ToLower (), "Score:".ToUpper ());
		temp.Add("RATE".ToLower(), "RATE");
		temp.Add("Would you like to rate the game".ToLower (), "Would you like to rate the game?");
		temp.Add("OK".ToLower(), "OK");
		temp.Add("No thanks".ToLower (), "No, thanks");
		temp.Add("Time:".ToLower(), "Time:".ToUpper());
		temp.Add("Checkpoint!".ToLower(), "Checkpoint!".ToUpper());
		temp.Add("Final Boss".ToLower(), "Final Boss".ToUpper());
		temp.Add("No Ads".ToLower(), "No Ads".ToUpper());
		temp.Add("SHARE".ToLower(), "SHARE".ToUpper());
		// The share text spans several lines and differs per language; all three tables give it
		// under the key "share message".
		temp.Add("SHARE MESSAGE".ToLower(), "#JollySweets\nCould you pass this level faster than me?\nhttp://store.example/android - Android\nhttp://store.example/ios - iOS");
		temp.Add("candy".ToLower(), "Candy");
		temp.Add("cotton candy".ToLower(), "Cotton candy");
		temp.Add("Restore".ToLower(), "Restore");
		// The English table is stored before temp points at a fresh dictionary; reusing the same
		// object would make the first Spanish Add throw on an existing key.
		langEN = temp;
		
		temp = new Dictionary<string, string>();
		// Each table repeats the same 45 keys as the English one, so switching language never
		// turns a present key into a missing one, and a key added to one table has to be added to
		// the other two.
		temp.Add("Play".ToLower(), "Jugar".ToUpper());
		temp.Add("Quit".ToLower(), "Salir".ToUpper());
        temp.Add("About".ToLower(), "Acerca".ToUpper());
		temp.Add("Help".ToLower(), "Ayuda");
		temp.Add("Options".ToLower(), "Opciones");
		temp.Add("A game by".ToLower(), "Un juego de");
		temp.Add("Music by".ToLower(), "Música de");
		temp.Add("Developed by".ToLower(), "Desarrollado por");
		temp.Add("Ana Ruiz and Leo Marin".ToLower(), "Ana Ruiz y Leo Marin");
		temp.Add("Select Tower".ToLower(), "Selecciona torre".ToUpper());
		temp.Add("CHOCOLATE\nTOWER".ToLower(), "TORRE DE\nCHOCOLATE");
		temp.Add("CANDY\nTOWER".ToLower(), "Torre de\nCaramelo".ToUpper());
		temp.Add("COTTON\nCANDY\nTOWER".ToLower(), "Torre de\nAlgodón\nde Azucar".ToUpper());
		temp.Add("Loading".ToLower(), "Cargando".ToUpper());
		temp.Add("Continue".ToLower(), "Continuar".ToUpper());
		temp.Add("Restart".ToLower(), "Repetir".ToUpper());
		// ToUpper keeps the accent, giving "MENÚ".
		temp.Add("Menu".ToLower(), "Menú".ToUpper());
		temp.Add("Next".ToLower(), "Seguir".ToUpper());
		temp.Add("Select level".ToLower(), "Selecciona nivel".ToUpper());
		temp.Add("Language".ToLower(), "Idioma");
		temp.Add("Sound".ToLower(), "Sonido");
		temp.Add("How to play:".ToLower (), "Cómo jugar:");
		temp.Add("Help Mr. Seed to gather all the jelly\nbeans scattered across three different\nworlds. Move yourself tapping      &\nJump tapping       and fire salt pressing".ToLower (), "Ayuda al Sr. Pipa a coleccionar todas las\ngrajeas distribuidas a través de tres\nmundos distintos. Muévete con       y\nSalta usando       y dispara presionando");
		temp.Add("Will you get to the end?".ToLower (), "Conseguirás llegar hasta el final?");
		temp.Add("Deactivate".ToLower (), "Desactivar");
		temp.Add("Activate".ToLower (), "Activar");
		temp.Add("Buy".ToLower (), "Comprar");
		temp.Add("The store is not available".ToLower (), "La tienda no está disponible. Por favor, inténtalo de nuevo");
		temp.Add("Thank you for your purchase".ToLower (), "Gracias por su compra");
		temp.Add("Purchases".ToLower (), "Compras");
		temp.Add("Did you enjoy the game".ToLower (), "Te ha gustado el juego?\nPuedes comprar 6 desafiantes\nniveles más sin publicidad\ntan solo pulsando el botón inferior.\n¡¿Te lo vas a perder?!");
		// Values may be abbreviations; this one yields "PUNT.:".
		temp.Add("Score:".ToLower (), "Punt.:".ToUpper ());
		temp.Add("RATE".ToLower (), "VALORAR");
		temp.Add("Would you like to rate the game".ToLower (), "Te gustaría valorar el juego?");
		temp.Add("OK".ToLower (), "Sí");
		temp.Add("No thanks".ToLower (), "No, gracias");
		temp.Add("Time:".ToLower(), "Tiempo:".ToUpper());
		temp.Add("Checkpoint!".ToLower(), "Punto de control!".ToUpper());
        temp.Add("Final Boss".ToLower(), "Jefe final".ToUpper());
		temp.Add("No Ads".ToLower(), "Sin Publi".ToUpper());
		temp.Add("SHARE".ToLower(), "COMPARTIR".ToUpper());
		temp.Add("SHARE MESSAGE".ToLower(), "#JollySweets\n¿Podrás pasar este nivel más rapido?\nhttp://store.example/android - Android\nhttp://store.example/ios - iOS");
		temp.Add("candy".ToLower(), "Caramelo");
		temp.Add("cotton candy".ToLower(), "Algodón de azucar");
		temp.Add("Restore".ToLower(), "Restaurar");
        // Stored, then a third fresh dictionary is built for Portuguese, for the same reason as
        // the English one.
        langES = temp;

		temp = new Dictionary<string, string>();
		temp.Add("Play".ToLower(), "Jogar".ToUpper());
		temp.Add("Quit".ToLower(), "Sair".ToUpper());
		temp.Add("About".ToLower(), "Sobre".ToUpper());
		temp.Add("Help".ToLower(), "Ajuda".ToUpper());
		temp.Add("Options".ToLower(), "Opções".ToUpper());
		temp.Add("A game by".ToLower(), "Um jogo de".ToUpper());
		temp.Add("Music by".ToLower(), "Música de");
		temp.Add("Developed by".ToLower(), "Desenvolvido por");
		temp.Add("Ana Ruiz and Leo Marin".ToLower(), "Ana Ruiz e Leo Marin");
		temp.Add("Select Tower".ToLower(), "Selecione torre".ToUpper());
		temp.Add("CHOCOLATE\nTOWER".ToLower(), "TORRE DE\nCHOCOLATE");
		temp.Add("CANDY\nTOWER".ToLower(), "Torre de\nCaramelo".ToUpper());
		temp.Add("COTTON\nCANDY\nTOWER".ToLower(), "Torre de\nAlgodão\nDoce".ToUpper());
		temp.Add("Loading".ToLower(), "Carga".ToUpper());
		temp.Add("Continue".ToLower(), "Continuar".ToUpper());
		temp.Add("Restart".ToLower(), "Reiniciar".ToUpper());
		temp.Add("Menu".ToLower(), "Menu".ToUpper());
		temp.Add("Next".ToLower(), "Próximo".ToUpper());
		temp.Add("Select level".ToLower(), "Selecione nível".ToUpper());
		temp.Add("Language".ToLower(), "Idioma");
		temp.Add("Sound".ToLower(), "Som");
		temp.Add("How to play:".ToLower (), "Como jogar:");
		temp.Add("Help Mr. Seed to gather all the jelly\nbeans scattered across three different\nworlds. Move yourself tapping      &\nJump tapping       and fire salt pressing".ToLower (), "Ajude o Sr. Pip a colecionar todos os\ncaramelos distribuídos através dos três\nmundos distintos. Mova-se com       e\nSalte usando       e dispare sal pulsando");
		temp.Add("Will you get to the end?".ToLower (), "Conseguirá chegar até o final?");
		temp.Add("Deactivate".ToLower (), "Desativar");
		temp.Add("Activate".ToLower (), "Ativar");
		temp.Add("Buy".ToLower (), "Compras");
		temp.Add("The store is not available".ToLower (), "A loja não está disponível. Por favor, tente novamente");
		temp.Add("Thank you for your purchase".ToLower (), "Obrigado pela sua compra");
		temp.Add("Purchases".ToLower (), "Compras");
		temp.Add("Did you enjoy the game".ToLower (), "Gostou do jogo?\nVocê pode comprar 6 desafiadores\nníveis a mais sem publicidade\napenas tocando no botão abaixo.\nVai perder essa?!");
		temp.Add("Score:".ToLower (), "Pontos:".ToUpper ());
		temp.Add("RATE".ToLower (), "AVALIAR");
		temp.Add("Would you like to rate the game".ToLower (), "Gostaria de avaliar o jogo?");
		temp.Add("OK".ToLower (), "Sim");
		temp.Add("No thanks".ToLower(), "Não, Obrigado");
		temp.Add("Time:".ToLower(), "Tempo:".ToUpper());
		temp.Add("Checkpoint!".ToLower(), "Checkpoint!".ToUpper());
		temp.Add("Final Boss".ToLower(), "Chefe final".ToUpper());
		temp.Add("No Ads".ToLower(), "Sem Publi".ToUpper());
		temp.Add("SHARE".ToLower(), "Compartilhar".ToUpper());
		temp.Add("SHARE MESSAGE".ToLower(), "#JollySweets\nPoderia passar este nível mais rápido?\nhttp://store.example/android - Android\nhttp://store.example/ios - iOS");
		temp.Add("candy".ToLower(), "Caramelo");
		temp.Add("cotton candy".ToLower(), "Algodão doce");
		temp.Add("Restore".ToLower(), "Restaurar");
		// All three tables are complete from here and are not rebuilt; lang refers to one of them,
		// not to a copy.
		langPT = temp;
    }
    /// <summary>
    /// Awake this instance and get system language
    /// </summary>
    void	Awake() {
		// A second Texts destroys its whole game object, including any other components on it, and
		// returns before touching lang, so the language already chosen by an earlier Awake or a
		// setter is kept.
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		else {
			instance = this;
		}
		// Keeps the registered object alive across scene loads, so Instance stays valid.
		DontDestroyOnLoad (gameObject);
		// Logs the enum name that the switch below tests.
		Debug.Log( Application.systemLanguage.ToString() );
		// Matches on the SystemLanguage name as a string; any language without a case, such as
		// Catalan or Unknown, reaches the default and gets English.
		switch ( Application.systemLanguage.ToString() )
		{
			case "English":
				SetEN();
				break;
			case "Spanish":
				SetES();
				break;
			case "Portuguese":
				SetPT();
				break;
			default:
				SetEN();
				break;
		}
    }
    /// <summary>
    /// Sets the dictionary to en.
    /// </summary>
    public static void SetEN()
    {
        // Assigns the shared table reference, not a copy, so every reader of lang sees the change
        // at once, and writing through lang edits the English table itself. Being static, it works
        // without an instance.
        lang = langEN;
    }
    /// <summary>
    /// Sets the dictionary to es.
    /// </summary>
    public static void SetES()
    {
        // Same swap for the Spanish table; calling it after Awake overrides the system-language
        // choice.
        lang = langES;
    }
    /// <summary>
    /// Sets the dictionary to pt.
    /// </summary>
    public static void SetPT()
    {
        // Same swap for the Portuguese table.
        lang = langPT;
    }

}
