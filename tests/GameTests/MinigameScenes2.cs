// The minigame scenes of the books, cooking, mirror and shoes games as the host holds them (engine assets): only the
// objects their scripts look up, laid out in front of the Main Camera (z = -30, looking +z) around z = 0.
using UnityEngine;
using static BootScenes;

public static class MinigameScenes2
{
    public static void Register()
    {
        Host.RegisterScene("MiniGame_08", BuildCooking);
        Host.RegisterScene("MiniGame_18", BuildShoes);
        Host.RegisterScene("MiniGame_19", BuildBooks);
        Host.RegisterScene("MiniGame_20", BuildMirror);
    }

    // The strip over the bottom GUI bar: a shoe, book or mirror piece dragged onto it goes back.
    private static GameObject Blocker()
    {
        // It spans y -17 to -13, the bottom 4 units of the 34-high view, across the full 46 width.
        return Box("GUIBlocker", null, 0f, -15f, 0f, 46f, 4f);
    }

    // Shoes: each Shoe_X_Y goes on its print Hitzone_X_Y in the box.
    private static void BuildShoes()
    {
        Make("ScriptsHolder", null, typeof(ShoesMinigame));
        Blocker();
        string[] pairs = { "1_L", "1_R", "2_L", "2_R" };
        for (int i = 0; i < pairs.Length; i++)
        {
            Box("Shoe_" + pairs[i], null, -8f, 6f - 3f * i, 0f, 1.5f, 2f);
            // The prints are at x 5 and 8, y 3 and -1, set 0.1 behind the shoes at z = 0.
            Make("Hitzone_" + pairs[i], null).transform.position = new Vector3(5f + 3f * (i % 2), 3f - 4f * (i / 2), 0.1f);
        }
    }

    // Mirror: Pieces/PieceNN (at its place on the mirror)/its animated child/the clickable mesh.
    private static void BuildMirror()
    {
        Make("ScriptsHolder", null, typeof(MirrorMinigameManager));
        Blocker();
        GameObject table = Make("Table", null, typeof(MeshRenderer));
        table.transform.position = new Vector3(-8f, 0f, 0f);
        // The table spans x -12 to -4 and y -5 to 5; the mirror spans x 2 to 10 and y -4 to 4.
        table.transform.localScale = new Vector3(8f, 10f, 1f);
        GameObject mirror = Make("Mirror", null, typeof(MeshRenderer));
        mirror.transform.position = new Vector3(6f, 0f, 0f);
        mirror.transform.localScale = new Vector3(8f, 8f, 1f);
        GameObject pieces = Make("Pieces", null);
        for (int i = 0; i < 4; i++)
        {
            GameObject piece = Make("Piece0" + (i + 1), pieces);
            // The pieces' places, x 4.5 and 7.5 and y 1.5 and -1.5, all lie on the mirror.
            piece.transform.position = new Vector3(4.5f + 3f * (i % 2), 1.5f - 3f * (i / 2), 0f);
            GameObject anim = Make("PieceAnimation", piece);
            Host.AddClip(anim, "MirrorPiecesAnimation", 2f, WrapMode.Loop);
            Box("Piece0" + (i + 1) + "_Mesh", anim, 0f, 0f, 0f, 2.8f, 2.8f);
        }
    }

    // Books: stacks of 7 A, 5 B and 6 C books on one floor (Type_X_Book_1 on top), each covered but its top book by
    // NoHit_Book_X; eight shelves HitZone_Book_N; Reset_Button; the six wheels of the secret door.
    private const float BookHeight = 0.71f;

    private static void BuildBooks()
    {
        Make("ScriptHolder", null, typeof(BooksMinigameScript));
        Blocker();
        Box("Lib", null, 0f, 0f, 1f, 46f, 34f).collider.enabled = false;
        Box("Reset_Button", null, 12f, -10f, 0f, 3f, 1.5f).collider.enabled = false;
        string[] types = { "A", "B", "C" };
        int[] counts = { 7, 5, 6 };
        float[] widths = { 1.1f, 1.5f, 0.9f };
        for (int t = 0; t < 3; t++)
        {
            float x = -14f + 3f * t;
            for (int k = 1; k <= counts[t]; k++)
                Box("Type_" + types[t] + "_Book_" + k, null, x, -6f + (counts[t] - k) * BookHeight, 0f, widths[t], 0.7f);
            // The cover spans books 2 to the bottom and sits 0.2 in front of them. For A: centre
            // -6 + 5 x 0.355 = -4.225, height 6 x 0.71 = 4.26.
            Box("NoHit_Book_" + types[t], null, x, -6f + (counts[t] - 2) * BookHeight / 2f, -0.2f, 2f, (counts[t] - 1) * BookHeight);
        }
        for (int n = 1; n <= 8; n++)
        {
            GameObject shelf = Make("HitZone_Book_" + n, null, typeof(MeshRenderer), typeof(BooksHitZonesComponent));
            // Shelves 1-4 are at x 0 and shelves 5-8 at x 7, at y 8, 5, 2 and -1.
            shelf.transform.position = new Vector3(n <= 4 ? 0f : 7f, 8f - 3f * ((n - 1) % 4), 0f);
            // 4.8 is the width the book tests fill.
            shelf.transform.localScale = new Vector3(4.8f, 1f, 0.1f);
        }
        foreach (string wheel in new[] { "01", "01a", "02", "02a", "03", "03a" })
            Host.AddClip(Make("Mech_Roata " + wheel, null), "Roata", 2f, WrapMode.Once);
    }

    // Cooking: section A - ingredients (primary) onto the board (spot_level), cut with the tools in order, the results
    // (secondary) animated; section B - the containers and the spoon and fork into the pot; the recipe card.
    private static void BuildCooking()
    {
        GameObject holder = Make("CookingScriptHolder", null, typeof(CookingScript), typeof(SectionBCookingScript), typeof(RecipeScript));
        Make("BackGround", null, typeof(MeshRenderer));
        Make("spot_level", null).transform.position = new Vector3(4f, -2f, 0f);
        Make("pot", null, typeof(MeshRenderer)).transform.position = new Vector3(-5f, -5f, 0f);
        // The hit zone sits exactly on the pot.
        Make("pot_hitzone", null).transform.position = new Vector3(-5f, -5f, 0f);
        string[] zones = { "cab_hitzone", "carr_hitzone", "tomat_hitzone", "meat_hitzone", "spot_level_sausage" };
        for (int i = 0; i < zones.Length; i++)
            Make(zones[i], null).transform.position = new Vector3(-14f + 3f * i, -10f, 0f);
        for (int i = 1; i <= 6; i++)
            Box("minigame_obj_primary_" + i, null, -15f + 3f * ((i - 1) % 3), 6f - 3f * ((i - 1) / 3), 0f, 2f, 2f);
        Box("minigame_obj_primary_3_1", null, -15f, 0f, 0f, 1f, 1f);
        Box("minigame_obj_primary_3_2", null, -13f, 0f, 0f, 1f, 1f);
        GameObject.Find("minigame_obj_primary_2").AddComponent<CarrotDestroyer>();
        for (int i = 1; i <= 7; i++)
            Host.AddClip(Box("minigame_obj_secondary_" + i, null, 4f, -2f, -14f, 2f, 1f, typeof(CookingAnimationsHandler)), "Cut", 3f, WrapMode.Once);
        // The test sends OnEndSectionA to this object.
        GameObject.Find("minigame_obj_secondary_6").AddComponent<EndOfSection>();
        for (int i = 1; i <= 3; i++)
            Box("minigame_obj_tool_" + i, null, 9f, 5f - 3f * (i - 1), 0f, 0.6f, 2f);
        Box("minigame_obj_tool_7", null, 4.797208f, -3.2f, -2.761889f, 0.6f, 1.5f);
        Box("minigame_obj_tool_8", null, 4.771661f, -0.801887f, -1f, 0.6f, 1.5f);
        string[] containers = { "7_olive_oil", "8_water", "9_basil", "10_pepper", "11_salt" };
        // The water's place is the spot the cooking test puts it back on after its pour.
        Vector3[] shelf = { new Vector3(5.5f, 3.3f, -0.6f), new Vector3(5.884174f, 1f, -0.6f), new Vector3(3.5f, 4.4f, -0.6f), new Vector3(1.9f, 0.2f, -0.6f), new Vector3(1.2f, -2.8f, -0.6f) };
        for (int i = 0; i < containers.Length; i++)
            Host.AddClip(Box("minigame_obj_container_" + containers[i], null, shelf[i].x, shelf[i].y, shelf[i].z, 1f, 1.5f, typeof(CookingAnimationsHandler)), "Pour", 3f, WrapMode.Once);
        foreach (string particles in new[] { "Frunzulici", "Pepper", "Salt" })
            Make(particles, null, typeof(ParticleSystem));
        Box("RecipeHitzone", null, -14f, 10f, 0f, 3f, 2f);
        GameObject card = Make("Container", null);
        // The card starts at z = 10, its closed depth.
        card.transform.position = new Vector3(-0.4184729f, 1.5f, 10f);
        Box("Recipe_Big", card, 0f, 0f, 0f, 10f, 12f);
        Box("Recipe_Transparent_Background", card, 0f, 0f, 0.5f, 60f, 40f);
    }
}
