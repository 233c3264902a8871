/// <summary>
/// Behaviour modes of an enemy, set by PoolManager when it fills the pool.
/// </summary>
public enum TipoIA {
	IA_Modo_0,
	IA_Modo_1,
	IA_Modo_2
}
