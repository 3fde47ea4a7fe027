/*
 * Holds pairs of static strings in which each odd-numbered field is a list of space-separated
 * number triples and the next even-numbered field is that list turned into text by BuildText
 * during type initialization. BuildText reads the first number of each triple as a base code
 * point. It doubles that value when the second number is even, through GetParityFactor, and adds
 * 255 first when the third number is 99. Static initializers run in textual order, left to right
 * within a declaration, so each source field is already set when its decoded partner is computed.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

public class TextTable
{
    /// <summary>
    /// Each decoded field must come after its source in this order. If one were moved ahead,
    /// BuildText would receive null, Split would throw NullReferenceException, and the failure
    /// would surface as a TypeInitializationException on any access to TextTable.
    /// </summary>
    public static string Text01 = "99 3 93 111 5 126 55 2 61 55 4 67 67 5 82 54 2 60 97 3 91 115 5 130 115 1 113", Text02 = BuildText(Text01), Text03 = "56 2 62 97 3 91 57 4 69 101 5 116 55 2 61 58 4 70 35 6 53 111 1 109 57 2 63 109 3 103 79 5 94 49 2 55 53 4 65 101 5 116 99 1 97 58 2 64", Text04 = BuildText(Text03), Text05 = "97 3 91 99 5 114 99 1 97 111 3 105 117 5 132 55 2 61 58 4 70 39 6 57 117 1 115 109 3 103 49 4 61 101 5 116 57 2 63 35 4 47 111 5 126 57 2 63 109 3 103 97 5 112 58 2 64", Text06 = BuildText(Text05);
    public static string Text07 = "83 3 77 69 5 84 38 2 44 69 3 63 67 5 82 42 2 48 16 4 28 73 5 88 83 1 81 39 2 45 85 3 79 38 4 50 38 6 56 20 2 26 97 3 91 23 4 35 65 5 80 67 1 65 42 2 48 73 3 67 39 4 51 34 6 52 44 2 50 22 4 34 16 6 34 45 1 43 49 3 43 41 5 56 16 2 22 65 3 59 83 5 98 16 2 22 65 3 59 67 5 82 42 2 48 73 3 67 39 4 51 34 6 52 44 2 50 22 4 34 16 6 34 73 1 71 83 3 77 39 4 51 85 5 100 38 2 44 38 4 50 20 6 38 54 2 60 58 4 70 57 6 75 105 1 103 109 3 103 20 4 32 57 6 75 58 2 64 57 4 69 105 5 120 109 1 107 20 2 26 97 3 91 23 4 35 65 5 80 67 1 65 42 2 48 34 4 46 69 5 84 83 1 81 67 3 61 41 4 53 41 5 56 41 1 39 22 2 28 16 4 28 39 5 54 39 1 37 41 3 35 16 4 28 97 5 112 115 1 113 16 2 22 65 3 59 67 5 82 42 2 48 34 4 46 69 5 84 83 1 81 67 3 61 41 4 53 22 6 40 16 2 22 73 3 67 83 5 98 39 2 45 85 3 79 38 4 50 38 6 56 20 2 26 54 4 66 58 6 76 57 2 63 105 3 103 109 5 124 20 2 26 57 4 69 58 6 76 57 2 63 105 3 103 109 5 124 20 2 26 97 3 91 97 5 112 23 2 29 65 3 59 67 5 82 42 2 48 39 4 51 85 5 100 77 1 75 83 3 77 42 4 54 41 5 56 41 1 39 22 2 28 16 4 28 39 5 54 39 1 37 41 3 35 16 4 28 97 5 112 115 1 113 16 2 22 65 3 59 67 5 82 42 2 48 39 4 51 85 5 100 77 1 75 83 3 77 42 4 54 16 6 34 35 2 41 41 4 53 79 5 94 77 1 75 16 2 22", Text08 = BuildText(Text07), Text09 = "89 3 83 111 5 126 117 1 115 16 2 22 109 3 103 117 5 132 115 1 113 58 2 64 16 4 28 115 5 130 101 1 101 54 2 60 101 3 95 99 5 114 58 2 64 16 4 28 97 5 112 16 2 22 57 4 69 101 5 116 99 1 97 111 3 105 57 4 69 50 6 68 16 2 22 51 4 63 105 5 120 57 2 63 115 3 109 58 4 70 23 6 41", Text10 = BuildText(Text09), Text11 = "89 3 83 111 5 126 117 1 115 16 2 22 109 3 103 117 5 132 115 1 113 58 2 64 16 4 28 109 5 124 97 1 95 107 3 101 101 5 116 16 2 22 97 3 91 16 4 28 59 6 77 97 1 95 54 2 60 105 3 103 50 4 62 16 6 34 115 1 113 101 3 95 54 4 66 101 5 116 99 1 97 58 2 64 105 3 103 111 5 126 55 2 61 16 4 28 51 6 69 105 1 103 57 2 63 115 3 109 58 4 70 23 6 41", Text12 = BuildText(Text11);
    public static string Text13 = "83 3 77 69 5 84 38 2 44 69 3 63 67 5 82 42 2 48 16 4 28 73 5 88 83 1 81 39 2 45 85 3 79 38 4 50 38 6 56 20 2 26 97 3 91 23 4 35 65 5 80 67 1 65 42 2 48 73 3 67 39 4 51 34 6 52 44 2 50 22 4 34 16 6 34 45 1 43 49 3 43 41 5 56 16 2 22 65 3 59 83 5 98 16 2 22 65 3 59 67 5 82 42 2 48 73 3 67 39 4 51 34 6 52 44 2 50 22 4 34 16 6 34 73 1 71 83 3 77 39 4 51 85 5 100 38 2 44 38 4 50 20 6 38 54 2 60 58 4 70 57 6 75 105 1 103 109 3 103 20 4 32 57 6 75 58 2 64 57 4 69 105 5 120 109 1 107 20 2 26 97 3 91 23 4 35 65 5 80 67 1 65 42 2 48 34 4 46 69 5 84 83 1 81 67 3 61 41 4 53 41 5 56 41 1 39 22 2 28 16 4 28 39 5 54 39 1 37 41 3 35 16 4 28 97 5 112 115 1 113 16 2 22 65 3 59 67 5 82 42 2 48 34 4 46 69 5 84 83 1 81 67 3 61 41 4 53 22 6 40 16 2 22 73 3 67 83 5 98 39 2 45 85 3 79 38 4 50 38 6 56 20 2 26 54 4 66 58 6 76 57 2 63 105 3 103 109 5 124 20 2 26 57 4 69 58 6 76 57 2 63 105 3 103 109 5 124 20 2 26 97 3 91 97 5 112 23 2 29 65 3 59 67 5 82 42 2 48 39 4 51 85 5 100 77 1 75 83 3 77 42 4 54 41 5 56 41 1 39 22 2 28 16 4 28 39 5 54 39 1 37 41 3 35 16 4 28 97 5 112 115 1 113 16 2 22 65 3 59 67 5 82 42 2 48 39 4 51 85 5 100 77 1 75 83 3 77 42 4 54 16 6 34 35 2 41 41 4 53 79 5 94 77 1 75 16 2 22 123 3 117 24 4 36 125 5 140 23 2 29 50 4 62 49 6 67 111 1 109 23 2 29 123 3 117 49 5 64 125 1 123 16 2 22 97 3 91 16 4 28 54 6 72 101 1 101 51 2 57 58 4 70 16 6 34 53 2 59 111 3 105 105 5 120 55 2 61 16 4 28 123 5 138 25 2 31 125 3 119 23 4 35 50 6 68 49 2 55 111 3 105 23 4 35 123 5 138 51 1 49 125 3 119 16 4 28 97 5 112 97 1 95 16 2 22 111 3 105 55 4 67 16 6 34 97 1 95 23 2 29 65 3 59 67 5 82 42 2 48 73 3 67 39 4 51 34 6 52 44 2 50 16 4 28 61 5 76 16 2 22 97 3 91 97 5 112 23 2 29 65 3 59 67 5 82 42 2 48 73 3 67 39 4 51 34 6 52 44 2 50 16 4 28 87 5 102 36 2 42 69 3 63 41 4 53 69 5 84 16 2 22 97 3 91 23 4 35 65 5 80 67 1 65 42 2 48 73 3 67 39 4 51 34 6 52 44 2 50 16 4 28 61 5 76 16 2 22 123 3 117 26 4 38 125 5 140", Text14 = BuildText(Text13), Text15 = "35 2 41 105 3 103 55 4 67 50 6 68 16 2 22 49 4 61 121 5 136 16 2 22 123 3 117 24 4 36 125 5 140", Text16 = BuildText(Text15), Text17 = "35 2 41 105 3 103 55 4 67 50 6 68 16 2 22 49 4 61 121 5 136 16 2 22 123 3 117 24 4 36 125 5 140", Text18 = BuildText(Text17), Text19 = "35 2 41 105 3 103 55 4 67 50 6 68 16 2 22 49 4 61 121 5 136 16 2 22 123 3 117 24 4 36 125 5 140", Text20 = BuildText(Text19);
    public static string Text21 = "56 2 62 49 4 61 41 6 59 101 1 101 50 2 56 105 3 103 115 5 130 56 2 62 54 4 66 97 5 112 121 1 119", Text22 = BuildText(Text21), Text23 = "19 2 25 41 4 53 101 5 116 50 2 56 105 3 103 115 5 130 56 2 62 54 4 66 97 5 112 121 1 119", Text24 = BuildText(Text23), Text25 = "56 2 62 49 4 61 67 5 82 97 1 95 55 2 61 99 3 93 101 5 116 54 2 60", Text26 = BuildText(Text25), Text27 = "19 2 25 67 3 61 97 5 112 55 2 61 99 3 93 101 5 116 54 2 60", Text28 = BuildText(Text27), Text29 = "56 2 62 49 4 61 83 5 98 101 1 101 54 2 60 101 3 95 99 5 114 58 2 64", Text30 = BuildText(Text29), Text31 = "19 2 25 83 3 77 101 5 116 54 2 60 101 3 95 99 5 114 58 2 64", Text32 = BuildText(Text31), Text33 = "58 2 64 97 3 91 49 4 61 54 6 72 101 1 101 38 2 44 97 3 91 121 5 136 111 1 109 117 3 111 58 4 70 40 6 58 97 1 95 55 2 61 101 3 95 54 4 66 49 5 64", Text34 = BuildText(Text33), Text35 = "56 2 62 97 3 91 55 4 67 101 5 116 54 2 60 49 3 43", Text36 = BuildText(Text35), Text37 = "56 2 62 49 4 61 83 5 98 101 1 101 97 3 91 57 4 69 99 5 114 52 2 58", Text38 = BuildText(Text37), Text39 = "58 2 64 60 4 72 58 6 76 34 2 40 101 3 95 115 5 130 99 1 97 57 2 63 105 3 103 56 4 68 58 6 76 105 1 103 111 3 105 55 4 67", Text40 = BuildText(Text39), Text41 = "58 2 64 60 4 72 58 6 76 34 2 40 101 3 95 115 5 130 99 1 97 57 2 63 105 3 103 56 4 68 58 6 76 105 1 103 111 3 105 55 4 67", Text42 = BuildText(Text41), Text43 = "54 2 60 97 3 91 49 4 61 101 5 116 54 2 60 35 4 47 105 5 120 55 2 61 50 4 62 33 6 51 121 1 119", Text44 = BuildText(Text43), Text45 = "35 2 41 105 3 103 55 4 67 50 6 68 16 2 22 49 4 61 121 5 136 16 2 22 123 3 117 24 4 36 125 5 140", Text46 = BuildText(Text45), Text47 = "56 2 62 97 3 91 55 4 67 101 5 116 54 2 60 71 3 65 57 4 69 105 5 120 50 2 56 43 4 55 105 5 120 101 1 101 119 3 113", Text48 = BuildText(Text47), Text49 = "50 2 56 97 3 91 58 4 70 97 5 112 71 1 69 57 2 63 105 3 103 50 4 62 43 6 61 105 1 103 101 3 95 119 5 134 49 1 47", Text50 = BuildText(Text49);
    public static string Text51 = "35 3 29 35 5 50 35 1 33 35 3 29 45 5 60 35 1 33 35 3 29 35 5 50 35 1 33 45 3 39 35 5 50 35 1 33 35 3 29 35 5 50", Text52 = BuildText(Text51), Text53 = "103 3 97 56 4 68 65 5 80 99 1 97 99 3 93 111 5 126 117 1 115 55 2 61 58 4 70 39 6 57 117 1 115 109 3 103 49 4 61 101 5 116 57 2 63", Text54 = BuildText(Text53);
    public static string Text55 = "16 2 22 16 4 28 16 6 34 16 2 22 45 3 39 16 4 28 16 6 34 16 2 22 16 4 28 45 5 60", Text56 = BuildText(Text55), Text57 = "16 2 22 16 4 28 16 6 34 16 2 22 45 3 39 16 4 28 16 6 34 16 2 22 16 4 28 45 5 60", Text58 = BuildText(Text57), Text59 = "65 3 59 99 5 114 99 1 97 111 3 105 117 5 132 55 2 61 58 4 70 38 6 56 111 1 109 111 3 105 107 5 122 117 1 115 56 2 62", Text60 = BuildText(Text59), Text61 = "65 3 59 99 5 114 99 1 97 111 3 105 117 5 132 55 2 61 58 4 70 16 6 34 38 2 44 111 3 105 111 5 126 107 1 105 117 3 111 56 4 68", Text62 = BuildText(Text61), Text63 = "42 2 48 87 3 81 79 5 94 38 2 44", Text64 = BuildText(Text63);
    public static string Text65 = "42 2 48 87 3 81 79 5 94 38 2 44", Text66 = BuildText(Text65), Text67 = "50 2 56 49 4 61 16 6 34 50 2 56 97 3 91 58 4 70 97 5 112 49 2 55 97 3 91 115 5 130 101 1 101 16 2 22 83 3 77 58 4 70 57 6 75 105 1 103 55 2 61 103 3 97 16 4 28 105 5 120 115 1 113 16 2 22 109 3 103 105 5 120 115 1 113 115 3 109 105 5 120 55 2 61 103 3 97 23 4 35", Text68 = BuildText(Text67), Text69 = "50 2 56 97 3 91 58 4 70 97 5 112 49 2 55 97 3 91 115 5 130 101 1 101", Text70 = BuildText(Text69), Text71 = "59 3 53 77 5 92 117 1 115 54 2 60 58 4 70 105 5 120 56 2 62 54 4 66 101 5 116 65 1 63 99 3 93 58 4 70 105 5 120 59 2 65 101 3 95 41 4 53 101 5 116 115 1 113 117 3 111 54 4 66 58 6 76 83 1 81 101 3 95 58 4 70 115 5 130 16 2 22 61 3 55 16 4 28 42 6 60 57 2 63 117 3 111 101 5 116", Text72 = BuildText(Text71), Text73 = "38 2 44 111 3 105 103 5 118 105 1 103 55 2 61 16 4 28 51 6 69 97 1 95 105 3 103 54 4 66 101 5 116 50 2 56 16 4 28 119 5 134 105 1 103 58 2 64 52 4 64 16 6 34 101 1 101 57 2 63 57 4 69 111 5 126 57 2 63 29 4 41 16 6 34", Text74 = BuildText(Text73);
    /// <summary>
    /// Turns a triple list into a string by appending one character per triple. It uses
    /// char.ConvertFromUtf32, so code points beyond the 16-bit range become surrogate pairs. The
    /// input must hold a multiple of three numbers. An empty string yields one empty part and the
    /// loop then reads past the array with IndexOutOfRangeException, as does a short final triple.
    /// </summary>
    public static string BuildText(string encoded)
    {
        string text = string.Empty, result;
        int index;
        // Math.Round turns this into 3 in both places it is used, so the test below divides the
        // third number by 3 and compares the result with 11 times 3, which is 33; only a third
        // number of exactly 99 passes.
        double approxPi = 3.1415;
        // Splitting on a single space means every separator must be exactly one space; a trailing
        // space adds an extra part and breaks the triple count.
        string[] parts = encoded.Split(' ');
        // For each triple at index, index+1 and index+2, the second number picks the multiplier: 2
        // if even, 1 if odd. When the third is 99, the first number plus 255 is multiplied;
        // otherwise the first number alone is, and any other third value has no effect on the
        // output. For example, the triple 1 4 99 gives (1 + 255) * 2 = 512, while 1 4 7 gives 1 *
        // 2 = 2. The checked product throws OverflowException past int range, and ConvertFromUtf32
        // throws for negative, surrogate-range or above-0x10FFFF results.
        for (index = 0; index <= parts.GetUpperBound(0); index += 3)
            if ((double) Conversions.ToInteger(parts[index + 2]) / (int) Math.Round(approxPi) == 11 * (int) Math.Round(approxPi))
                text += char.ConvertFromUtf32(checked((int) Math.Round(Conversions.ToDouble(parts[index]) + 255) * GetParityFactor(Conversions.ToInteger(parts[index + 1]))));
            else text += char.ConvertFromUtf32(checked(Conversions.ToInteger(parts[index]) * GetParityFactor(Conversions.ToInteger(parts[index + 1]))));

        result = text;
        return result;

    }

    /// <summary>
    /// Returns 2 for even values and 1 for odd ones, zero and negatives included. An even value
    /// halves exactly, so value / 2d equals its own rounded value. For 6, 3.0 equals 3 and the
    /// factor is 2. For 5, 2.5 rounds to 2 under the default round-to-even rule, which differs, so
    /// the factor is 1.
    /// </summary>
    public static int GetParityFactor(int value)
    {
        int factor;
        // The rounding direction doesn't matter here: for any odd value the half ends in .5, which
        // no whole number equals.
        if (value / 2d == (int)System.Math.Round(value / 2d))
            factor = 2;

        else factor = 1;

        return factor;
    }
}
