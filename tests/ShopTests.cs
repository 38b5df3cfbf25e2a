/*
 * Checks the shop window by opening it over the home scene with a chosen balance, picking a panel
 * and pressing item keys. The results are read from Game.Screen, _GameManager fields, Social
 * achievements and saved prefs. OpenShop and Buy fix the order each test needs: set the money at
 * load, open the shop, open a panel with half a second to run, then touch an item and answer its
 * confirm box. Web gifts are checked once with no server, where an alert shows and nothing is
 * paid, and once with a TestServer that answers every URL.
 */
using UnityEngine;
using Xunit;

/// <summary>The shop window: prices, limits, confirms and alerts, ranks, gifts and the store.</summary>
public class ShopTests
{
    /// <summary>Touches an item of the open panel, then answers its confirm box.</summary>
    static void Buy(string item, string answer = "s")
    {
        Game.Press(item);
        // The answer is followed by 1.5 seconds of run time before the caller checks the balance.
        // Answering n leaves money and counts as they were.
        Game.Press(answer, 1.5f);
    }

    static void OpenShop(int money, string panel)
    {
        // The balance is set in the load callback, so it is in place before the home scene first
        // shows it.
        Game.Start("_home", () => _GameManager.gameMONEY = money);
        Game.Press("s");
        Game.Press(panel, 0.5f);
    }

    [Fact]
    public void Items_cost_their_price_after_a_yes_and_the_doubler_and_x5_are_bought_once()
    {
        // Worked balance: 40000, unchanged after a no; repair 2000 leaves 38000; the doubler 30000
        // leaves 8000; x5 6000 leaves 2000.
        OpenShop(40000, "1");
        Buy("b", "n");
        Assert.Equal(40000, _GameManager.gameMONEY);
        Assert.Equal(0, _GameManager.REPAIR_TIMES);
        Buy("b");
        Assert.Equal(38000, _GameManager.gameMONEY);
        Assert.Contains("REPAIR (2000)\n1", Game.Screen);
        Assert.Contains("CASH DOUBLER\n30000\n[money 40x40]", Game.Screen);
        Buy("c");
        Assert.Equal(8000, _GameManager.gameMONEY);
        Assert.Contains("CASH DOUBLER\n[checked 40x40]", Game.Screen);
        Buy("d");
        Assert.Equal(2000, _GameManager.gameMONEY);
        Assert.Contains("X5 MULTIPLIER (6000)\n1", Game.Screen);

        // A second x5 is refused with an alert. The bought doubler opens no confirm, and with
        // NITRO_TIMES at 9 the nitro item shows its limit alert, so the balance stays 2000.
        Game.Press("d");
        Assert.Contains("You can use only one x5 Multiplier\n in one Race", Game.Screen);
        Game.Press("o");
        Game.Press("c");
        Assert.DoesNotContain("Cash Doubler?", Game.Screen);
        _GameManager.NITRO_TIMES = 9;
        Game.Press("a");
        Assert.Contains("You can use only 9 Nitros \n in one Race", Game.Screen);
        Assert.Equal(2000, _GameManager.gameMONEY);
        // After one purchase each, X5_MULTIPLIER holds 5 and CASH_DOUBLER holds 2.
        Assert.Equal(5, _GameManager.X5_MULTIPLIER);
        Assert.Equal(2, _GameManager.CASH_DOUBLER);
    }

    [Fact]
    public void Upgrades_add_5_seconds_up_to_30_and_gasoline_10_up_to_55_at_rising_prices()
    {
        OpenShop(100000, "3");
        // The four prices add up to 20000 per upgrade. Nitro goes from 10 by 5 to 30, and gasoline
        // goes from 15 by 10 to 55.
        var prices = new[] { 1000, 3000, 6000, 10000 };
        foreach (var (item, start, step) in new[] { ("a", 10, 5), ("d", 15, 10) })
        {
            int level = start;
            foreach (int price in prices)
            {
                int money = _GameManager.gameMONEY;
                // Before each purchase the panel lists the next price followed by the current
                // level.
                Assert.Contains("\n" + price + "\n" + level + "\n", Game.Screen);
                Buy(item);
                Assert.Equal(money - price, _GameManager.gameMONEY);
                level += step;
            }
            // At the top level the item shows a bar and its level. Touching it opens no Upgrade
            // confirm, so nothing more is charged.
            Assert.Contains("[bar 120x40]\n" + level + "\n", Game.Screen);
            Game.Press(item);
            Assert.DoesNotContain("Upgrade", Game.Screen);
        }
        Assert.Equal(30, _GameManager.NITRO_TIME_MAX);
        Assert.Equal(55, _GameManager.GASOLINE_MAX);
        Assert.Equal(100000 - 2 * 20000, _GameManager.gameMONEY);
    }

    [Fact]
    public void Too_little_money_tells_the_shortfall_then_the_store_says_purchases_are_not_available()
    {
        // With 100 coins, the 2000 repair is 1900 short. Dismissing that alert leads to a
        // purchases alert, and the store panel lists its coin packs as N/A.
        OpenShop(100, "1");
        Game.Press("b");
        Assert.Contains("Not enough coins!\nYou need 1900 more coins\n to get this item.", Game.Screen);
        Game.Press("o");
        Assert.Contains("Purchases\nIn App Purchases is not\navailable yet", Game.Screen);
        Game.Press("o");
        Game.Press("5", 0.5f);
        Assert.Contains("STORE\n10000 COINS\nN/A", Game.Screen);
        Game.Press("a");
        Assert.Contains("In App Purchases is not\navailable yet", Game.Screen);
        Assert.Equal(100, _GameManager.gameMONEY);
        Assert.Equal(0, _GameManager.REPAIR_TIMES);
    }

    [Fact]
    public void Most_wanted_ranks_are_bought_in_order_for_20000_and_earn_their_achievement()
    {
        // Rank 3 is refused until rank 4 is owned. Rank 4 costs 20000 (45000 to 25000) and reports
        // its achievement at 100, which is also saved as 1 in prefs.
        OpenShop(45000, "2");
        Game.Press("b");
        Assert.Contains("You need to be the \n Most Wanted number 4\nto buy this item", Game.Screen);
        Game.Press("o");
        Assert.Equal(5, _GameManager.MOSTWANTED);

        Buy("a");
        Assert.Equal(4, _GameManager.MOSTWANTED);
        Assert.Equal(25000, _GameManager.gameMONEY);
        Assert.Contains("MOST WANTED #4\n[checked 40x40]", Game.Screen);
        Assert.Equal(100, Social.achievements["ACH_Most_Wanted_4"]);
        PlayerPrefs.Reload();
        Assert.Equal(1, PlayerPrefs.GetInt("ACH_Most_Wanted_4"));

        // Rank 3 leaves 5000, so rank 2 at 20000 is 15000 short.
        Buy("b");
        Assert.Equal(3, _GameManager.MOSTWANTED);
        Assert.True(_GameManager.GAMECENTER.ACH_Most_Wanted_3);
        Game.Press("c");
        Assert.Contains("You need 15000 more coins", Game.Screen);
    }

    [Fact]
    public void A_gift_without_connection_alerts_and_pays_nothing()
    {
        // With no server, the gift alerts a connection error, pays nothing, leaves its flag false
        // and opens no URL.
        OpenShop(5000, "4");
        Game.Press("c");
        Assert.Contains("Error!\nTwitter\nconnection error", Game.Screen);
        Assert.Equal(5000, _GameManager.gameMONEY);
        Assert.False(_GameManager.GIFT_TwitterFollow);
        Assert.Empty(Engine.urls);
    }

    [Fact]
    public void A_gift_whose_site_answers_is_opened_and_pays_500_once()
    {
        using (var server = new TestServer(url => "ok"))
        {
            OpenShop(5000, "4");
            // The gift first requests its score page, then opens the site and pays 500, taking
            // 5000 to 5500. A second press neither pays nor sends another request.
            Game.Press("a", 1.5f);
            Assert.Single(server.requests, "http://www.studio.example/busted/score.aspx");
            Assert.Equal(new[] { "http://www.studio.example" }, Engine.urls);
            Assert.Equal(5500, _GameManager.gameMONEY);
            Assert.Contains("VISIT THE SITE +500\n[checked 40x40]", Game.Screen);
            Game.Press("a", 1.5f);
            Assert.Equal(5500, _GameManager.gameMONEY);
            Assert.Single(server.requests, "http://www.studio.example/busted/score.aspx");
        }
    }

    [Fact]
    public void Shop_over_the_car_shop_hides_it_and_gives_it_back_on_closing()
    {
        // Opening the shop over the car shop hides the car's name. Closing it with q shows the
        // name and the 5000 balance again.
        Game.Start("_carshop");
        Engine.Run(1);
        Game.Press("s");
        Assert.Contains("UPGRADES", Game.Screen);
        Assert.DoesNotContain("EVIL XLi", Game.Screen);
        Game.Press("q");
        Assert.Contains("EVIL XLi", Game.Screen);
        Assert.Contains("5000\n[coins", Game.Screen);
    }
}
