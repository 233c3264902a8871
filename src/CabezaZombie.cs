[System.Serializable]
public class CabezaZombie : UnityEngine.MonoBehaviour {
    
    public DamageManagerIA script_damage_manager_ia_zombie_padre;
    public CabezaZombie() {
    }
    
    // Zombie correspondiente a la cabeza
    public virtual DamageManagerIA GetDamageManagerIaZombiePadre() {
        return this.script_damage_manager_ia_zombie_padre;
    }
    
    // Habilitar el collider de la cabeza del zombie, ya que esta tiene que tener un collider
    // en la primera iteración para que el script thirdPersonController pueda cojerlo
    // y selecciona el collider a detectar
    public virtual void OnEnable() {
        this.collider.enabled = true;
    }
}
