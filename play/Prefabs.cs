// Every asset that the scripts load with Resources.Load, built in code in its plainest working form:
// player cars, police, traffic, ramp, shadow, obstacles, barricades, particles, items, the seven level
// sections with their spawn markers, and blank materials and colour swatches.
using System.Collections.Generic;
using UnityEngine;
using static Build;

/// <summary>
/// Register is the only public entry: it pairs each Resources path with a lambda that builds that
/// asset, and the private builders below make the objects. Resources.Load inside a builder, as
/// Player does, depends on the path it asks for having been registered here.
/// </summary>
public static class Prefabs
{
    /// <summary>The colours of each car, as the car shop lists them.</summary>
    static readonly Dictionary<string, string[]> palettes = new Dictionary<string, string[]>
    {
        ["EVIL_XLi"] = new[] { "white", "black", "green", "red", "orange", "blue", "pink", "gray" },
        ["MUSCLE_XT"] = new[] { "blackRed", "blackGray", "whiteRed", "whiteGray", "redWhite", "purpleWhite", "yellowWhite", "blueBlack" },
        ["X-FORCE_CS"] = new[] { "white", "black", "gray", "purple", "red", "orange", "blue", "green" },
    };

    /// <summary>
    /// A colour shared by several cars, such as white, passes its GUI/colors swatch path to
    /// AddAsset once for each car that lists it.
    /// </summary>
    public static void Register()
    {
        foreach (var car in palettes)
        {
            // The foreach variable is fresh in each iteration, so each lambda builds the car of
            // its own key.
            Engine.AddAsset("Player/PLAYER_" + car.Key, () => Player(car.Key));
            foreach (var color in car.Value)
            {
                // The material's name is the last part of its path.
                Engine.AddAsset("Player/Materials/PLAYER_CAR_" + car.Key + "_" + color, () => new Material("PLAYER_CAR_" + car.Key + "_" + color));
                Engine.AddAsset("GUI/colors/color_" + color, () => Art("color_" + color));
            }
        }
        Engine.AddAsset("Player/POLICE_Interceptor", Police);
        // Vehicle chooses the bus shape from the "bus" prefix, so only bus_school gets it.
        foreach (var name in new[] { "car_sedan_GRAY", "car_sedan_WHITE", "car_sedan_BLACK", "car_sedan_TAXI", "car_sedan_RED",
                     "car_newkombi_WHITE", "car_newkombi_BLACK", "car_newkombi_RED", "car_newkombi_GREEN", "car_newkombi_BLUE", "bus_school" })
            Engine.AddAsset("Vehicles/" + name, () => Vehicle(name));
        Engine.AddAsset("Objects/ramp_1", Ramp);
        Engine.AddAsset("Objects/shadowCar", () => Obj("shadowCar"));
        // L and R groups are built alike: the 1 groups hold three boxes tagged RigidbodyLight, and
        // the 2 groups hold two boxes tagged RigidbodyHeavy.
        Engine.AddAsset("Objects/box_group_L1", () => Boxes("box_group_L1", "RigidbodyLight", 3));
        Engine.AddAsset("Objects/box_group_L2", () => Boxes("box_group_L2", "RigidbodyHeavy", 2));
        Engine.AddAsset("Objects/box_group_R1", () => Boxes("box_group_R1", "RigidbodyLight", 3));
        Engine.AddAsset("Objects/box_group_R2", () => Boxes("box_group_R2", "RigidbodyHeavy", 2));
        // The two numbers are the x positions of the two police cars: -10 and -6 block the left
        // lanes, 6 and 10 the right ones, and -2 and 2 the middle.
        Engine.AddAsset("Barricades/Barricade_1", () => Barricade(1, -10, -6));
        Engine.AddAsset("Barricades/Barricade_2", () => Barricade(2, 6, 10));
        Engine.AddAsset("Barricades/Barricade_3", () => Barricade(3, -2, 2));
        Engine.AddAsset("Particles/particle_hit_spark", () =>
        {
            var spark = Obj("particle_hit_spark");
            spark.AddComponent<ParticleEmitter>();
            spark.AddComponent<DestroyMe_lifetime>();
            return spark;
        });
        Engine.AddAsset("itens/money100_8", Coins);
        // The tag is passed apart from the name, so PowerUp_Nitro is tagged powerup_Nitro and
        // moneyPack keeps its own name as tag.
        Engine.AddAsset("itens/moneyPack", () => Item("moneyPack", "moneyPack", 'M'));
        Engine.AddAsset("itens/PowerUp_Nitro", () => Item("PowerUp_Nitro", "powerup_Nitro", 'N'));
        Engine.AddAsset("itens/PowerUp_Magnet", () => Item("PowerUp_Magnet", "powerup_Magnet", 'U'));
        Engine.AddAsset("itens/PowerUp_2x", () => Item("PowerUp_2x", "powerup_2x", '2'));
        Engine.AddAsset("itens/powerUp_Gasoline", () => Item("powerUp_Gasoline", "powerup_Gasoline", 'G'));
        // The number is the section's length along z: Level places markers only below it and puts
        // the barricade 120 before it.
        foreach (var level in new[] { ("A_248", 248), ("B_248", 248), ("D5_608", 608), ("D2_608", 608), ("D3_608", 608), ("D4_608b", 608), ("E_248", 248) })
            Engine.AddAsset("Levels/" + level.Item1, () => Level(level.Item1, level.Item2));
    }

    /// <summary>A car that a script drives: a solid box with a Rigidbody, its sound and animations, and a
    /// "car" body with its two wheel sets and a "car" shell holding the named parts.</summary>
    static GameObject Car(string name, string tag, string sound, char letter, string front, string back, params string[] parts)
    {
        var car = Obj(name, tag: tag);
        car.AddComponent<Rigidbody>();
        // The car's solid box is 2 wide and 4 long, so it spans z from -2 to 2.
        Box(car, 2, 1.5f, 4, false);
        car.AddComponent<AudioSource>().clip = Clip(sound);
        car.AddComponent<Animation>();
        Show(car, letter);
        // The nesting gives the path car/car from the root to the shell; the body holds the front
        // and back wheels at z 1.3 and -1.3.
        var body = Obj("car", car.transform);
        Obj(front, body.transform, 0, 0, 1.3f);
        Obj(back, body.transform, 0, 0, -1.3f);
        var shell = Obj("car", body.transform).transform;
        foreach (var part in parts) Obj(part, shell);
        return car;
    }

    /// <summary>The player's car; CarHitSensors sit three levels under the root.</summary>
    static GameObject Player(string car)
    {
        var player = Car("PLAYER_" + car, "Player", "engine", 'P', "wheels_F", "wheels_B", "_nitro_L", "_nitro_R", "_brakeLight_L", "_brakeLight_R");
        // The root's child "car" is the body and the body's child "car" is the shell, so this path
        // reaches the shell.
        var shell = player.transform.FindChild("car/car");
        var spark = ((GameObject)Resources.Load("Particles/particle_hit_spark")).transform;
        foreach (var (sensor, z) in new[] { ("SensorFrente", 3.5f), ("SensorTras", -3.5f) })
        {
            // Each sensor is tagged with its own name. Its 3-deep trigger centred at z ±3.5 spans
            // 2 to 5 from the centre, starting at the face of the car's box and reaching 3 past
            // it.
            var s = Obj(sensor, shell, 0, 0, z, sensor);
            Box(s, 1.5f, 1, 3, true);
            s.AddComponent<CarHitSensors>().particle_hit_spark = spark;
        }
        player.AddComponent<CarController>();
        player.AddComponent<CarTexture>();
        return player;
    }

    static GameObject Police()
    {
        // Police part names differ from the player's, with lowercase wheels_f and wheels_b and
        // brake_light_L and brake_light_R.
        var police = Car("POLICE_Interceptor", "POLICE", "siren", 'C', "wheels_f", "wheels_b", "_sirenLight_Blue", "_sirenLight_Red", "brake_light_L", "brake_light_R");
        police.AddComponent<CarPolice>();
        return police;
    }

    static GameObject Vehicle(string name)
    {
        bool bus = name.StartsWith("bus");
        var vehicle = Obj(name, tag: "Vehicle");
        vehicle.AddComponent<Rigidbody>();
        // A bus is 3 high and 8 long with letter B; other traffic is 1.5 by 4 with letter v. Their
        // parts hang straight under the root, not under car/car.
        Box(vehicle, 2, bus ? 3 : 1.5f, bus ? 8 : 4, false);
        Show(vehicle, bus ? 'B' : 'v');
        foreach (var part in new[] { "rodas_frente", "rodas_tras", "brakeLight" }) Obj(part, vehicle.transform);
        vehicle.AddComponent<vehicle_movement>();
        return vehicle;
    }

    /// <summary>The ramp: ramp_in and ramp_on on it, and ramp_out where the jump lands, across the road.</summary>
    static GameObject Ramp()
    {
        var ramp = Obj("ramp_1", tag: "Ramp");
        Box(ramp, 3, 1, 6, true);
        Show(ramp, 'R');
        ramp.AddComponent<DestroyMe_lifetime>().lifeTime = 60;
        // Each child is tagged with its own name. Along z, ramp_in spans -4 to -2 and ramp_on -2
        // to 2, while ramp_out spans 70 to 130 and is 26 wide.
        foreach (var (tag, z, width, depth) in new[] { ("ramp_in", -3f, 3f, 2f), ("ramp_on", 0f, 3f, 4f), ("ramp_out", 100f, 26f, 60f) })
            Box(Obj(tag, ramp.transform, 0, 0, z, tag), width, 4, depth, true);
        return ramp;
    }

    static GameObject Boxes(string name, string tag, int count)
    {
        var group = Obj(name);
        group.AddComponent<DestroyMe_lifetime>().lifeTime = 30;
        for (int i = 0; i < count; i++)
        {
            // The boxes stand 3 apart along z, at 0, 3 and 6 for a group of three, and rest 0.5
            // up.
            var box = Obj("box", group.transform, 0, 0.5f, i * 3, tag);
            box.AddComponent<Rigidbody>();
            Box(box, 1.5f, 1, 1.5f, false);
            Show(box, 'o');
            box.AddComponent<rigidbody_object>();
        }
        return group;
    }

    static GameObject Barricade(int n, float x1, float x2)
    {
        var barricade = Obj("Barricade_" + n, tag: "Barricade");
        // The 26-wide trigger spans x from -13 to 13, covering every lane x that Level uses (-10
        // to 10).
        Box(barricade, 26, 4, 6, true);
        barricade.AddComponent<AudioSource>().clip = Clip("sirens");
        var car = Obj("car", barricade.transform);
        Obj("_sirenLight_Blue", car.transform);
        Obj("_sirenLight_Red", car.transform);
        foreach (var x in new[] { x1, x2 })
        {
            // Only these two blocks are solid; they are tagged KillMe, while the root box is a
            // trigger.
            var block = Obj("police_car", barricade.transform, x, 0, 0, "KillMe");
            Box(block, 3, 1.5f, 2, false);
            Show(block, '#');
        }
        barricade.AddComponent<CarPoliceBarricade>();
        return barricade;
    }

    static GameObject Coins()
    {
        var coins = Obj("money100_8");
        coins.AddComponent<DestroyMe_lifetime>().lifeTime = 30;
        // Item builds each coin without a parent, and this line then moves it under the group.
        for (int i = 0; i < 8; i++) Item("money", "money", '$').transform.parent = coins.transform;
        int z = 0;
        // Child order gives the coins z 0, 3, 6 and so on up to 21; the local position is set
        // after parenting, so it holds whatever Item set before.
        foreach (Transform coin in coins.transform) coin.localPosition = new Vector3(0, 0.5f, z++ * 3);
        return coins;
    }

    static GameObject Item(string name, string tag, char letter)
    {
        var item = Obj(name, null, 0, 0.5f, 0, tag);
        Box(item, 1.5f, 1.5f, 1.5f, true);
        Show(item, letter);
        item.AddComponent<item_powerup>();
        return item;
    }

    /// <summary>A road section: the generate_level trigger near its start, then spawn markers for
    /// traffic and ramps (lanes), items, obstacles (outer lanes) and, in the D sections, a barricade.</summary>
    static GameObject Level(string name, int size)
    {
        var level = Obj(name);
        // The generate_level trigger sits 10 into the section and is 30 wide, wider than all
        // lanes.
        Marker<generate_level>(level, 0, 10, 30, 4);
        float[] lanes = { -6, 2, -2, 6, 2, -10, -6, 10, 2 };
        // Starting k at the name's length shifts the patterns between sections: for A_248, k
        // starts at 5, so the first vehicle markers at z 24, 40, 56 and 72 take lanes -10, -6, 10
        // and 2.
        int k = name.Length;
        // Rows are 16 apart from z 24 while below the size, giving 14 rows for 248 (24 to 232) and
        // 37 for 608 (24 to 600).
        for (float z = 24; z < size; z += 16, k++)
        {
            // Ramps come only in B and D sections, in rows where k % 3 is 1; for B_248 the first
            // such row has k 7, at z 56.
            Marker<generate_vehicle>(level, lanes[k % lanes.Length], z, 1, 1)._genRamp = (name[0] == 'B' || name[0] == 'D') && k % 3 == 1;
            if (k % 2 == 0) Marker<generate_itens>(level, 0, z + 8, 1, 1);
            // && binds tighter than ||, so any section gets an obstacle when k % 5 is 2, and E
            // sections also when k % 5 is 4. Even k puts it at x 10, odd k at -10.
            if (k % 5 == 2 || name[0] == 'E' && k % 5 == 4) Marker<generate_obstacle>(level, k % 2 == 0 ? 10 : -10, z + 4, 1, 1);
        }
        // For the 608 D sections the barricade marker lands at z 488.
        if (name[0] == 'D') Marker<generate_barricade>(level, 0, size - 120, 1, 1);
        return level;
    }

    /// <summary>A spawn marker: a small trigger with a Renderer that its Start hides.</summary>
    static T Marker<T>(GameObject level, float x, float z, float width, float depth) where T : MonoBehaviour
    {
        // The marker is named after its component type. Returning the component lets the caller
        // set fields such as _genRamp.
        var marker = Obj(typeof(T).Name, level.transform, x, 0, z);
        Box(marker, width, 2, depth, true);
        Show(marker, '+');
        return marker.AddComponent<T>();
    }
}
