/// <summary>
/// Размеры строений
/// </summary>
public enum Sizes
{
    x1_z1, x3_z2, x4_z2, x4_z4, x8_z8, x2_z2

}
