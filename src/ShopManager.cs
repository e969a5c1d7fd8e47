/*
 * Runs an in-game shop that keeps each purchase and selection as an integer level in PlayerPrefs,
 * under the item's name. UniversalShoppingButton receives an item name from a UI button and reads
 * the stored level. For the next paid level it asks MivaZa.AuthorisePayment for the price; for
 * items already owned it changes which boat or sea is selected. After an authorised payment it
 * plays a thank-you clip, refreshes the matching button through Provoke, and starts the CoinFiller
 * countdown of the coin label through ProvokeBilling; a refused payment plays a different clip
 * instead. ResetCounter fills the labels from PlayerPrefs, and the Papyrus methods send goUp and
 * goDown triggers while isPapyrusUp records which was sent last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MiveVio;

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Labels for the stored coinsTotal and ingotsTotal; CoinFiller only rewrites coinAmount, so
    /// goldIngots changes only when ResetCounter runs.
    /// </summary>
    public Text coinAmount, goldIngots;
    /// <summary>
    /// Animator that needs goUp and goDown triggers, sent by the three Papyrus methods.
    /// </summary>
    public Animator papyrus;
    /// <summary>
    /// thankYou plays after a payment is authorised and notEnoughCoinsFriend after one is refused;
    /// free selections of owned items play neither.
    /// </summary>
    public AudioClip thankYou, notEnoughCoinsFriend;
    /// <summary>
    /// Both shop clips go through PlayOneShot on this source, so a new clip overlaps one still
    /// playing rather than cutting it off.
    /// </summary>
    public AudioSource audio;

    /// <summary>
    /// Holds the object last found by Provoke; it is only read inside that call.
    /// </summary>
    GameObject shopButton;
    /// <summary>
    /// Panel that this class only ever activates, when Luxury is clicked while already selected.
    /// </summary>
    public GameObject colorChooser;
    /// <summary>
    /// Starts true, so the first PapyrusToggle sends goDown; the toggle relies on this matching the
    /// papyrus's starting position.
    /// </summary>
    bool isPapyrusUp = true;

    void Start()
    {
        // Fills both labels from PlayerPrefs when the object starts, before any purchase can
        // animate the coin label.
        ResetCounter();
    }

    /// <summary>
    /// Counts the coin label down to the stored coinsTotal, one coin every 0.02 seconds after a
    /// half-second pause, starting from the total plus money. With coinsTotal 700 and money 300 the
    /// label shows 999, 998 and so on down to 700: 300 steps, about 6 seconds after the pause.
    /// coinsTotal is read only once, at the start, so a change to it during the countdown does not
    /// show until ResetCounter runs. With money zero or negative the loop never runs and the label
    /// keeps its old text.
    /// </summary>
    IEnumerator CoinFiller(int money)
    {
        int coinsCurrent = PlayerPrefs.GetInt("coinsTotal", 0) + money;
        int coinsIntended = PlayerPrefs.GetInt("coinsTotal", 0);

        // Nothing is written before this wait, so the label keeps its previous text until the
        // first decrement.
        yield return new WaitForSeconds(0.5f);

        while(coinsIntended < coinsCurrent)
        {
            // Decrementing before writing means the first value shown is total plus money minus
            // one, and the last is exactly the stored total.
            coinsCurrent--;
            coinAmount.text = string.Empty + coinsCurrent;
            yield return new WaitForSeconds(0.02f);
        }
        
        
    }

    /// <summary>
    /// Copies coinsTotal and ingotsTotal into the labels, showing 0 for a key that was never set,
    /// and logs the coin total to the console.
    /// </summary>
    public void ResetCounter()
    {
        coinAmount.text = string.Empty + PlayerPrefs.GetInt("coinsTotal", 0);
        goldIngots.text = string.Empty + PlayerPrefs.GetInt("ingotsTotal", 0);
        Debug.Log(PlayerPrefs.GetInt("coinsTotal", 0));
    }

    /// <summary>
    /// Starts CoinFiller by its string name, so renaming that method breaks this call without a
    /// compile error. Each call starts its own countdown, and two running at once both write to the
    /// same label.
    /// </summary>
    public void ProvokeBilling(int money)
    {
        StartCoroutine("CoinFiller", money);
    }


    /// <summary>
    /// Finds an active scene object whose name equals the given name and calls Revitalise on its
    /// StoreAidButton. GameObject.Find returns null when no active object has that name, and the
    /// next line then throws, so each shop button object must be named exactly like its PlayerPrefs
    /// key.
    /// </summary>
    public void Provoke(string name)
    {
        shopButton = GameObject.Find(name);
        shopButton.GetComponent<StoreAidButton>().Revitalise();

    }

    /// <summary>
    /// The item name is both the PlayerPrefs key and the button object's name. Each paid case reads
    /// the level; if AuthorisePayment accepts the next price, it stores level plus one, plays
    /// thankYou, refreshes the button and starts the coin countdown for that same price. Otherwise
    /// it plays notEnoughCoinsFriend and stores nothing. At the top level a click returns with no
    /// effect.
    /// </summary>
    public void UniversalShoppingButton(string name)
    {
        switch (name)
        {
            // Five paid levels priced 300, 300, 400, 500 and 1000, capped at 5; a player at level
            // 2, for example, pays 400 to reach 3.
            case "DeepTank":
                {
                    if (PlayerPrefs.GetInt("DeepTank", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(300))
                        {
                            // The new level is written before Provoke, so the button is refreshed
                            // after the stored value has changed, and ProvokeBilling receives the
                            // same price that was just authorised.
                            PlayerPrefs.SetInt("DeepTank", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(300);
                            
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("DeepTank", 0) == 1)
                    {
                        if (MivaZa.AuthorisePayment(300))
                        {
                            PlayerPrefs.SetInt("DeepTank", 2);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(300);
                            
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("DeepTank", 0) == 2)
                    {
                        if (MivaZa.AuthorisePayment(400))
                        {
                            PlayerPrefs.SetInt("DeepTank", 3);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(400);
                            
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("DeepTank", 0) == 3)
                    {
                        if (MivaZa.AuthorisePayment(500))
                        {
                            PlayerPrefs.SetInt("DeepTank", 4);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(500);
                            
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("DeepTank", 0) == 4)
                    {
                        if (MivaZa.AuthorisePayment(1000))
                        {
                            PlayerPrefs.SetInt("DeepTank", 5);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(1000);
                            
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("DeepTank", 0) == 5)
                        return;
                    // A stored value outside 0 to 5 matches no branch and reaches this break with
                    // nothing charged.
                    break;
                }


            // A single purchase for 300; once the key is 1 the button does nothing more.
            case "Compass":
                {
                    if (PlayerPrefs.GetInt("Compass", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(300))
                        {
                            PlayerPrefs.SetInt("Compass", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(300);
                            
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("Compass", 0) == 1)
                        return;
                    break;
                }



            // A single purchase for 300, handled the same way as Compass.
            case "FragCounter":
                {
                    if (PlayerPrefs.GetInt("FragCounter", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(300))
                        {
                            PlayerPrefs.SetInt("FragCounter", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(300);
                            
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("FragCounter", 0) == 1)
                        return;
                    break;
                }




            // A single purchase for 1000, capped at 1.
            case "Achievements":
                {
                    if (PlayerPrefs.GetInt("Achievements", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(1000))
                        {
                            PlayerPrefs.SetInt("Achievements", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(1000);
                            
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("Achievements", 0) == 1)
                        return;
                    break;
                }
                
                

            // The free default boat. For Kayak, Luxury and DarkPearl, 0 means not owned, 1 owned
            // and 2 selected, while RescueBoat uses 1 for selected. Clicking RescueBoat while it
            // is unselected lowers any selected boat from 2 to 1, marks RescueBoat, and refreshes
            // all four buttons.
            case "RescueBoat":
                {
                    if (PlayerPrefs.GetInt("RescueBoat", 0) == 0)
                    {
                        // Only a boat at 2 is lowered; a boat at 0 stays unowned, so switching
                        // boats never grants ownership.
                        if (PlayerPrefs.GetInt("DarkPearl", 0) == 2)
                        {
                            PlayerPrefs.SetInt("DarkPearl", 1);
                        }

                        if (PlayerPrefs.GetInt("Luxury", 0) == 2)
                        {
                            PlayerPrefs.SetInt("Luxury", 1);
                        }

                        if (PlayerPrefs.GetInt("Kayak", 0) == 2)
                        {
                            PlayerPrefs.SetInt("Kayak", 1);
                        }

                        PlayerPrefs.SetInt("RescueBoat", 1);

                        // All four buttons are refreshed, not just this one, because a second boat
                        // may have changed state too.
                        Provoke("RescueBoat");
                        Provoke("Kayak");
                        Provoke("Luxury");
                        Provoke("DarkPearl");
                    }


                    else if (PlayerPrefs.GetInt("RescueBoat", 0) == 1)
                    {
                        // Clicking the rescue boat when it is already selected resets the static
                        // BoatUI.type and the stored boatType to 0; no other case in this method
                        // writes either.
                        BoatUI.type = 0;
                        PlayerPrefs.SetInt("boatType", 0);
                    }

                    break;
                }


            // Kayak costs 3000. Choosing an owned Kayak clears the rescue boat and lowers Luxury
            // and DarkPearl from 2 to 1. Once it is selected, a click does nothing.
            case "Kayak":
                {
                    // Buying only marks the boat as owned, at 1; a second click is needed to
                    // select it.
                    if (PlayerPrefs.GetInt("Kayak", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(3000))
                        {
                            PlayerPrefs.SetInt("Kayak", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(3000);
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }

                    }
                    else if (PlayerPrefs.GetInt("Kayak", 0) == 1)
                    {
                        if (PlayerPrefs.GetInt("RescueBoat", 0) == 1)
                        {
                            PlayerPrefs.SetInt("RescueBoat", 0);
                        }

                        if (PlayerPrefs.GetInt("DarkPearl", 0) == 2)
                        {
                            PlayerPrefs.SetInt("DarkPearl", 1);
                        }

                        if (PlayerPrefs.GetInt("Luxury", 0) == 2)
                        {
                            PlayerPrefs.SetInt("Luxury", 1);
                        }
                        // Kayak is set to 2 only after the others have been lowered, so this click
                        // leaves Kayak as the only boat at 2.
                        PlayerPrefs.SetInt("Kayak", 2);

                        Provoke("RescueBoat");
                        Provoke("Kayak");
                        Provoke("Luxury");
                        Provoke("DarkPearl");
                    }

                    else if (PlayerPrefs.GetInt("Kayak", 0) == 2)
                        return;
                    

                    break;
                }


            // Luxury costs 3000. Choosing it clears RescueBoat (1 or 2) and lowers Kayak and
            // DarkPearl from 2 to 1. A click while it is selected opens colorChooser instead of
            // doing nothing.
            case "Luxury":
                {
                    if (PlayerPrefs.GetInt("Luxury", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(3000))
                        {
                            PlayerPrefs.SetInt("Luxury", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(3000);
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }

                    }
                    else if (PlayerPrefs.GetInt("Luxury", 0) == 1)
                    {
                        if (PlayerPrefs.GetInt("RescueBoat", 0) == 1 || PlayerPrefs.GetInt("RescueBoat", 0) == 2)
                        {
                            PlayerPrefs.SetInt("RescueBoat", 0);
                        }

                        if (PlayerPrefs.GetInt("DarkPearl", 0) == 2)
                        {
                            PlayerPrefs.SetInt("DarkPearl", 1);
                        }

                        if (PlayerPrefs.GetInt("Kayak", 0) == 2)
                        {
                            PlayerPrefs.SetInt("Kayak", 1);
                        }
                        PlayerPrefs.SetInt("Luxury", 2);

                        Provoke("RescueBoat");
                        Provoke("Kayak");
                        Provoke("Luxury");
                        Provoke("DarkPearl");
                    }
                    else if (PlayerPrefs.GetInt("Luxury", 0) == 2)
                    {
                        // Luxury stays at 2 and nothing is charged; this branch only shows the
                        // panel.
                        colorChooser.SetActive(true);
                    }

                    break;
                }

            // DarkPearl costs 11500. Choosing it mirrors Luxury: RescueBoat is cleared and Kayak
            // and Luxury are lowered from 2 to 1.
            case "DarkPearl":
                {
                    if (PlayerPrefs.GetInt("DarkPearl", 0) == 0)
                    {
                        // The highest price in the shop; its coin countdown runs 11500 steps,
                        // about 230 seconds at 0.02 seconds each.
                        if (MivaZa.AuthorisePayment(11500))
                        {
                            PlayerPrefs.SetInt("DarkPearl", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(11500);
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }

                    }
                    else if (PlayerPrefs.GetInt("DarkPearl", 0) == 1)
                    {
                        if (PlayerPrefs.GetInt("RescueBoat", 0) == 1 || PlayerPrefs.GetInt("RescueBoat", 0) == 2)
                        {
                            PlayerPrefs.SetInt("RescueBoat", 0);
                        }

                        if (PlayerPrefs.GetInt("Luxury", 0) == 2)
                        {
                            PlayerPrefs.SetInt("Luxury", 1);
                        }

                        if (PlayerPrefs.GetInt("Kayak", 0) == 2)
                        {
                            PlayerPrefs.SetInt("Kayak", 1);
                        }
                        PlayerPrefs.SetInt("DarkPearl", 2);

                        Provoke("RescueBoat");
                        Provoke("Kayak");
                        Provoke("Luxury");
                        Provoke("DarkPearl");
                    }
                    else if (PlayerPrefs.GetInt("DarkPearl", 0) == 2)
                        return;
                    
                    break;
                }


            // Four paid levels priced 300, 400, 500 and 1000, capped at 4, so going from 0 to the
            // cap costs 2200 in total.
            case "DoublePoints":
                {
                    if (PlayerPrefs.GetInt("DoublePoints", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(300))
                        {
                            PlayerPrefs.SetInt("DoublePoints", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(300);

                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("DoublePoints", 0) == 1)
                    {
                        if (MivaZa.AuthorisePayment(400))
                        {
                            PlayerPrefs.SetInt("DoublePoints", 2);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(400);
                             
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("DoublePoints", 0) == 2)
                    {
                        if (MivaZa.AuthorisePayment(500))
                        {
                            PlayerPrefs.SetInt("DoublePoints", 3);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(500);
                             
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }

                    }
                    else if (PlayerPrefs.GetInt("DoublePoints", 0) == 3)
                    {
                        if (MivaZa.AuthorisePayment(1000))
                        {
                            PlayerPrefs.SetInt("DoublePoints", 4);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(1000);
                            
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }

                    else if (PlayerPrefs.GetInt("DoublePoints", 0) == 4)
                        return;
                    
                    break;
                }


            // Same prices and cap as DoublePoints; at level 4 the inner break leaves the switch
            // just as a return would, since nothing follows it.
            case "SlowedTime":

                {
                    if (PlayerPrefs.GetInt("SlowedTime", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(300))
                        {
                            PlayerPrefs.SetInt("SlowedTime", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(300);
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("SlowedTime", 0) == 1)
                    {
                        if (MivaZa.AuthorisePayment(400))
                        {
                            PlayerPrefs.SetInt("SlowedTime", 2);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(400);
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("SlowedTime", 0) == 2)
                    {
                        if (MivaZa.AuthorisePayment(500))
                        {
                            PlayerPrefs.SetInt("SlowedTime", 3);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(500);

                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("SlowedTime", 0) == 3)
                    {
                        if (MivaZa.AuthorisePayment(1000))
                        {
                            PlayerPrefs.SetInt("SlowedTime", 4);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(1000);

                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("SlowedTime", 0) == 4)
                        break;

                    break;
                }




            // Five paid levels priced 300, 300, 400, 500 and 1000, like DeepTank, so reaching
            // level 5 costs 2500 in total.
            case "Invincible":
                {
                    if (PlayerPrefs.GetInt("Invincible", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(300))
                        {
                            PlayerPrefs.SetInt("Invincible", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(300);
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("Invincible", 0) == 1)
                    {
                        if (MivaZa.AuthorisePayment(300))
                        {
                            PlayerPrefs.SetInt("Invincible", 2);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(300);
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("Invincible", 0) == 2)
                    {
                        if (MivaZa.AuthorisePayment(400))
                        {
                            PlayerPrefs.SetInt("Invincible", 3);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(400);

                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }

                    }
                    else if (PlayerPrefs.GetInt("Invincible", 0) == 3)
                    {
                        if (MivaZa.AuthorisePayment(500))
                        {
                            PlayerPrefs.SetInt("Invincible", 4);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(500);

                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }

                    }
                    else if (PlayerPrefs.GetInt("Invincible", 0) == 4)
                    {
                        if (MivaZa.AuthorisePayment(1000))
                        {
                            PlayerPrefs.SetInt("Invincible", 5);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(1000);

                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }

                    else if (PlayerPrefs.GetInt("Invincible", 0) == 5)
                        return;
                    
                    break;
                }

            // A single purchase for 1000, capped at 1.
            case "Sharkedo":
                {
                    if (PlayerPrefs.GetInt("Sharkedo", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(1000))
                        {
                            PlayerPrefs.SetInt("Sharkedo", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(1000);

                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("Sharkedo", 0) == 1)
                        return;
                    break;
                }




            // Capacity is read with a default of 1 rather than 0, so an unset key counts as level
            // 1 and the first purchase moves it to 2. Four paid steps priced 300, 400, 500 and
            // 1000 reach 5.
            case "Capacity":
                {
                    if (PlayerPrefs.GetInt("Capacity", 1) == 1)
                    {
                        if (MivaZa.AuthorisePayment(300))
                        {
                            PlayerPrefs.SetInt("Capacity", 2);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(300);
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("Capacity", 1) == 2)
                    {
                        if (MivaZa.AuthorisePayment(400))
                        {
                            PlayerPrefs.SetInt("Capacity", 3);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(400);
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("Capacity", 1) == 3)
                    {
                        if (MivaZa.AuthorisePayment(500))
                        {
                            PlayerPrefs.SetInt("Capacity", 4);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(500);
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }

                    }
                    else if (PlayerPrefs.GetInt("Capacity", 1) == 4)
                    {
                        if (MivaZa.AuthorisePayment(1000))
                        {
                            PlayerPrefs.SetInt("Capacity", 5);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(1000);
                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }

                    }

                    else if (PlayerPrefs.GetInt("Capacity", 2) == 5)
                        return;
                    
                    // A stored value that matches no branch ends here with nothing charged.
                    break;
                }



            // The free default sea, grouped with RoughSea and WaterHell: PlainSea at 1, or either
            // paid sea at 2, means selected. Choosing PlainSea lowers any selected paid sea from 2
            // to 1, then refreshes all three buttons.
            case "PlainSea":
                {
                    if (PlayerPrefs.GetInt("PlainSea", 0) == 0)
                    {
                        if (PlayerPrefs.GetInt("RoughSea", 0) == 2)
                        {
                            PlayerPrefs.SetInt("RoughSea", 1);
                        }

                        if (PlayerPrefs.GetInt("WaterHell", 0) == 2)
                        {
                            PlayerPrefs.SetInt("WaterHell", 1);
                        }

                        PlayerPrefs.SetInt("PlainSea", 1);

                        Provoke("PlainSea");
                        Provoke("RoughSea");
                        Provoke("WaterHell");
                    }

                    else if (PlayerPrefs.GetInt("PlainSea", 0) == 1)
                        return;
                    
                    break;
                }


            // Costs 1500, and buying only marks it owned at 1. A second click selects it, clearing
            // PlainSea and lowering WaterHell from 2 to 1.
            case "RoughSea":
                {
                    if (PlayerPrefs.GetInt("RoughSea", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(1500))
                        {
                            PlayerPrefs.SetInt("RoughSea", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(1500);

                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }
                    }
                    else if (PlayerPrefs.GetInt("RoughSea", 0) == 1)
                    {
                        if (PlayerPrefs.GetInt("PlainSea", 0) == 1)
                        {
                            PlayerPrefs.SetInt("PlainSea", 0);
                        }

                        if (PlayerPrefs.GetInt("WaterHell", 0) == 2)
                        {
                            PlayerPrefs.SetInt("WaterHell", 1);
                        }
                        PlayerPrefs.SetInt("RoughSea", 2);

                        Provoke("PlainSea");
                        Provoke("RoughSea");
                        Provoke("WaterHell");
                    }
                    else if (PlayerPrefs.GetInt("RoughSea", 0) == 2)
                        return;
                    

                    break;
                }


            // Costs 5000; selecting it clears PlainSea and lowers RoughSea from 2 to 1, the mirror
            // image of the RoughSea case.
            case "WaterHell":
                {
                    if (PlayerPrefs.GetInt("WaterHell", 0) == 0)
                    {
                        if (MivaZa.AuthorisePayment(5000))
                        {
                            PlayerPrefs.SetInt("WaterHell", 1);
                            audio.PlayOneShot(thankYou);
                            Provoke(name);
                            ProvokeBilling(5000);

                        }
                        else
                        {
                            audio.PlayOneShot(notEnoughCoinsFriend);
                        }

                    }
                    else if (PlayerPrefs.GetInt("WaterHell", 0) == 1)
                    {
                        if (PlayerPrefs.GetInt("PlainSea", 0) == 1)
                        {
                            PlayerPrefs.SetInt("PlainSea", 0);
                        }

                        if (PlayerPrefs.GetInt("RoughSea", 0) == 2)
                        {
                            PlayerPrefs.SetInt("RoughSea", 1);
                        }
                        PlayerPrefs.SetInt("WaterHell", 2);

                        Provoke("PlainSea");
                        Provoke("RoughSea");
                        Provoke("WaterHell");
                    }

                    else if (PlayerPrefs.GetInt("WaterHell", 0) == 2)
                        return;
                    

                    break;
                }


            // A name that matches no case leaves every stored value and label unchanged.
            default:
                break;

        }
    }

    /// <summary>
    /// Sends the trigger opposite to the last one sent and flips the flag; the else-if test is
    /// always true when reached, so it acts as a plain else.
    /// </summary>
    public void PapyrusToggle()
    {

        if (isPapyrusUp) 
        {
            papyrus.SetTrigger("goDown");
            isPapyrusUp = false;
        }

        else if (!isPapyrusUp)
        {
            papyrus.SetTrigger("goUp");
            isPapyrusUp = true;
        }

    }

    /// <summary>
    /// Forces the up state whatever the flag says, and keeps isPapyrusUp in step so the next toggle
    /// sends goDown.
    /// </summary>
    public void PapyrusUp()
    {
        papyrus.SetTrigger("goUp");
        isPapyrusUp = true;
    }


    /// <summary>
    /// Counterpart of PapyrusUp; the next toggle after this one sends goUp.
    /// </summary>
    public void PapyrusDown()
    {
        papyrus.SetTrigger("goDown");
        isPapyrusUp = false;
    }


}
