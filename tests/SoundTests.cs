/*
 * Checks the sound scripts: player triggers that start sources, with or without a delay; side
 * sounds spawned at the player and sized to the trigger's speed; sequences that change clip each
 * time; and start sounds that are delayed, skip ahead or end themselves when their clip does. Time
 * steps add up within a test, as in the other test classes.
 */
using TBE_3DCore;
using UnityEngine;
using Xunit;

public class SoundTests : World
{
	[Fact]
	public void PlayerTriggersPlayAndSideSoundsSpawnSizedToTheSpeed()
	{
		TBE_Source source = Add<TBE_Source>("source");
		// The source is expected to start one second after the player enters.
		DeclencheSon declenche = Make<DeclencheSon>("declenche", d => { d.source = source; d.wait = 1f; });
		GameObject son = Hidden("son");
		GameObject demarrage = Make<SonDemarrage>("demarrage", d => d.sons = new[] { son }).gameObject;
		GameObject bruit = Host.Prefab("bruit");
		bruit.AddComponent<TBE_Source>();
		SonCote cote = Make<SonCote>("cote", c =>
		{
			c.gameObject.AddComponent<SphereCollider>();
			c.listSons = new[] { new SonCote.SonComponent { audioGameObject = new[] { bruit }, tag = "Player", pos = Vector3.up } };
		});
		Collider joueur = Collider("joueur", "Player");
		joueur.transform.position = new Vector3(3f, 0f, 0f);
		// Moving the trigger one unit per frame for 100 frames gives it a speed, so its collider
		// radius grows past 0.5.
		for (int i = 0; i < 100; i++)
		{
			cote.transform.position += Vector3.forward;
			Host.Frame();
		}

		foreach (GameObject g in new[] { declenche.gameObject, demarrage, cote.gameObject })
		{
			g.SendMessage("OnTriggerEnter", joueur);
		}
		float radius = cote.GetComponent<SphereCollider>().radius;
		Assert.True(son.activeSelf && !source.isPlaying && radius > 0.5f);
		Host.Play(1.1f);
		Assert.True(source.isPlaying);
		TBE_Source copie = GameObject.Find("bruit(Clone)").GetComponent<TBE_Source>();
		// The spawned sound sits at the player's (3,0,0) plus the up offset, at radius reach with
		// a quarter-radius minimum, and is gone two seconds later.
		Assert.Equal(new Vector3(3f, 1f, 0f), copie.transform.position);
		Assert.True(copie.maximumDistance == radius && copie.minimumDistance == radius / 4 && copie.volume == 0.3f);
		Host.Play(2f);
		Assert.True(copie == null);
	}

	[Fact]
	public void SequencesPlayAnotherClipEachTime()
	{
		AudioClip[] clips = { Clip(1f), Clip(1f), Clip(1f) };
		SonPapaMur papa = Make<SonPapaMur>("papa", p =>
		{
			p.gameObject.AddComponent<TBE_Source>();
			p.listSoundsLoin = clips;
			p.listSoundsProche = new[] { Clip(2f) };
			p.isLoin = true;
		});
		SonPoursuite poursuite = Make<SonPoursuite>("poursuite", p =>
		{
			p.source = p.gameObject.AddComponent<TBE_Source>();
			p.listAudio = new[] { Clip(1f), Clip(1f) };
		});
		TBE_Source[] cotes = { Add<TBE_Source>("gauche"), Add<TBE_Source>("droite") };
		Make<SonVieux>("vieux", v => { v.sourceAudio = cotes; v.listAudio = clips; });
		TBE_Source papaSource = papa.GetComponent<TBE_Source>();
		Host.Frame();
		// The wall voice waits until play is set, while one of the two side sources is already
		// playing.
		Assert.True(!papaSource.isPlaying && (cotes[0].isPlaying || cotes[1].isPlaying));

		AudioClip premier = poursuite.source.clip;
		Host.Play(1f);
		Assert.True(poursuite.source.clip != premier && poursuite.source.isPlaying);
		papa.play = true;
		int changes = 0;
		// avant starts null, so the first clip set also counts; from play until 11 s, six clip
		// changes are expected.
		for (AudioClip avant = null; Time.time < 11f; avant = papaSource.clip)
		{
			Host.Frame();
			changes += papaSource.clip != avant ? 1 : 0;
		}
		Assert.Equal(6, changes);
		// Once it is no longer far, the voice switches to the two-second close clip within 1.7 s.
		papa.isLoin = false;
		Host.Play(1.7f);
		Assert.Equal(2f, papaSource.clip.length);
	}

	[Fact]
	public void StartSoundsWaitOrSkipAheadThenGoWhenTheirClipEnds()
	{
		TBE_Source aleatoire = Make<SonRandomDebut>("aleatoire", s => s.gameObject.AddComponent<TBE_Source>()).GetComponent<TBE_Source>();
		SonStart avance = Make<SonStart>("avance", s =>
		{
			s.isTBESource = true;
			// A negative offset with a TBE source starts the four-second clip at once at 1.5 s in
			// and tags the object Sound.
			s.decalage = -1.5f;
			s.gameObject.AddComponent<TBE_Source>().clip = Clip(4f);
		});
		SonStart retard = Make<SonStart>("retard", s =>
		{
			// The positive offset makes the two-second clip wait one second, and it starts by 1.1
			// s.
			s.decalage = 1f;
			s.gameObject.AddComponent<AudioSource>().clip = Clip(2f);
		});
		SonDesabled fin = Make<SonDesabled>("fin", s => s.gameObject.AddComponent<AudioSource>().clip = Clip(1f));
		AudioSource retardSource = retard.GetComponent<AudioSource>();
		Host.Frame();
		TBE_Source avanceSource = avance.GetComponent<TBE_Source>();
		Assert.True(avance.tag == "Sound" && avanceSource.isPlaying && avanceSource.time == 1.5f && !retardSource.isPlaying);
		Host.Play(1.1f);
		Assert.True(retardSource.isPlaying && !fin.gameObject.activeSelf);
		Host.Play(1f);
		Assert.True(aleatoire.isPlaying);
		Host.Play(1f);
		// By 3.1 s the delayed sound, started at 1 s with a two-second clip, is gone, while the
		// skipped-ahead one remains until about 4.1 s.
		Assert.True(retard == null && avance != null);
		Host.Play(1f);
		Assert.True(avance == null);
	}
}
