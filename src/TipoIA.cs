/// <summary>
/// Behaviour modes of an enemy, chosen by PoolManager when it activates one.
/// </summary>
public enum TipoIA {
	IA_Modo_0,
	IA_Modo_1,
	IA_Modo_2
}
