// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
// Sounds and songs are read as .wav and .ogg files from the content folder, so the build needs no ffmpeg.
using System;
using System.Collections.Generic;
using System.IO;
using DinaFramework.Services;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace DinaFramework.Audio;

public sealed class SoundTag;
public sealed class SongTag;

/// <summary>Sounds and songs by key: a key's value is the file's path in the content, without extension.</summary>
public class SoundManager(ContentManager content)
{
    private readonly Dictionary<Key<SoundTag>, SoundEffectInstance> _sounds = [];
    private readonly Dictionary<Key<SongTag>, Song> _songs = [];

    /// <summary>The song playing, null when none plays.</summary>
    public Song CurrentSong => MediaPlayer.State == MediaState.Stopped ? null : MediaPlayer.Queue.ActiveSong;

    public void LoadSound(Key<SoundTag> key) => _sounds[key] = SoundEffect.FromFile(PathOf(key.Value + ".wav")).CreateInstance();

    /// <summary>Plays the sound, unless it is playing already.</summary>
    public void PlaySound(Key<SoundTag> key, bool looped = false)
    {
        SoundEffectInstance sound = _sounds[key];
        if (sound.State == SoundState.Playing)
            return;
        sound.IsLooped = looped;
        sound.Play();
    }

    public void StopSound(Key<SoundTag> key) => _sounds[key].Stop();
    public float GetSoundVolume(Key<SoundTag> key) => _sounds[key].Volume;
    public void SetSoundVolume(Key<SoundTag> key, float volume) => _sounds[key].Volume = MathHelper.Clamp(volume, 0f, 1f);

    public void LoadSong(Key<SongTag> key) => _songs[key] = Song.FromUri(key.Value, new Uri(PathOf(key.Value + ".ogg")));

    public void PlaySong(Key<SongTag> key, bool repeat = false)
    {
        MediaPlayer.IsRepeating = repeat;
        MediaPlayer.Play(_songs[key]);
    }

    public void StopSong() => MediaPlayer.Stop();

    private string PathOf(string name) => Path.Combine(AppContext.BaseDirectory, content.RootDirectory, name);
}
