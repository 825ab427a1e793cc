/*
 * Forwards names or SoundType values to GameSound, which loads them from Resources/Sounds, and
 * toggles global volume through AudioListener.
 */
namespace gungame
{
    public class SoundManager
    {
        public SoundManager()
        {
        }


        public void playSound(string name)
        {
             GameSound.Play(name);
        }

        public void playSound(SoundType type)
        {
            // The enum member name is the clip file name, so Click loads Sounds/Click.
            GameSound.Play(type.ToString());
        }

        public void playButtonDefault()
        {
            GameSound.Play(SoundType.Click.ToString());
        }

        public void update(float timeStep)
        {

        }

        public void setEnabled(bool enabledSound)
        {
            UnityEngine.AudioListener.volume = enabledSound == true ? 1 : 0;
        }

        public bool getEnabled()
        {
            return true;
        }
    }
}
