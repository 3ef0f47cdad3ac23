// Stand-in for the game server's pet answers (not the game server): it keeps each role's pets, by the role's uid and
// the pet's slot, and answers the BP requests on them (LSSPROTO_PET_POINT_FUNC): "加点" spends the pet's points on
// its five BP values, "重置BP" gives them all back. Each change goes out as the pet update the client reads
// (LSSPROTO_UPDATE_PET_FUNC), then the request's answer; a request the pet's points do not cover changes nothing.
using System;
using System.Collections.Generic;
using Google.Protobuf;

public class PetStandIn
{
    readonly GameServerStandIn m_Server;

    /// <summary>Each role's pets as last sent, by the role's uid, then by slot index.</summary>
    public readonly Dictionary<string, Dictionary<int, Proto_PetInfo>> Pets = new Dictionary<string, Dictionary<int, Proto_PetInfo>>();

    public PetStandIn(GameServerStandIn server)
    {
        m_Server = server;
        server.Answer(LSSPROTO.LSSPROTO_PET_POINT_FUNC, body =>
        {
            var ask = Proto_CS_PetPoint.Parser.ParseFrom(body);
            lock (Pets) return Update(ask.KUid, ApplyPoint(ask));
        }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_PET_POINT_FUNC, body => new Proto_SC_PetPoint { Type = Proto_CS_PetPoint.Parser.ParseFrom(body).Type });
    }

    /// <summary>
    /// Entering with a role: each of its five pet slots follows the enter reply, the empty ones as empty (so a role
    /// without pets has none fighting).
    /// </summary>
    public void AnswerEntering()
    {
        for (int slot = 0; slot < 5; slot++)
        {
            int index = slot;
            m_Server.Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
            {
                var uid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
                lock (Pets) return PetsOf(uid).ContainsKey(index) ? Update(uid, index) : new Proto_SC_UpdatePet { KUid = uid, Index = index, Useflg = false };
            }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        }
    }

    /// <summary>Sends a role's pet to the client whole (every field of the pet update, then its skills), and keeps it.</summary>
    public void SendPet(string uid, Proto_PetInfo pet)
    {
        Proto_SC_UpdatePet update;
        lock (Pets)
        {
            PetsOf(uid)[pet.Index] = pet.Clone();
            update = Update(uid, pet.Index);
        }
        m_Server.Push(LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, update);
        m_Server.Push(LSSPROTO.LSSPROTO_PET_TECH_FUNC, new Proto_SC_PetTech { KUid = uid, Petindex = pet.Index, Skills = { pet.PetSkills } });
    }

    Dictionary<int, Proto_PetInfo> PetsOf(string uid) => Pets.TryGetValue(uid, out var pets) ? pets : Pets[uid] = new Dictionary<int, Proto_PetInfo>();

    // The slot whose pet the request changed, or -1 when nothing changed.
    int ApplyPoint(Proto_CS_PetPoint req)
    {
        if (!PetsOf(req.KUid).TryGetValue(req.Havepetindex, out var pet))
            return -1;
        if (req.Type == "加点")
        {
            int sum = req.Vital + req.Str + req.Tgh + req.Quick + req.Magic;
            if (sum == 0 || sum > pet.Pointvalue)
                return -1;
            pet.BpVital += req.Vital;
            pet.BpAtk += req.Str;
            pet.BpDef += req.Tgh;
            pet.BpQuick += req.Quick;
            pet.BpMagic += req.Magic;
            pet.Pointvalue -= sum;
        }
        else if (req.Type == "重置BP")
        {
            pet.Pointvalue += pet.BpVital + pet.BpAtk + pet.BpDef + pet.BpQuick + pet.BpMagic;
            pet.BpVital = pet.BpAtk = pet.BpDef = pet.BpQuick = pet.BpMagic = 0;
        }
        else
            return -1;
        return pet.Index;
    }

    // The pet update for a role's slot: every field of the kept pet (an empty update when index is -1).
    Proto_SC_UpdatePet Update(string uid, int index)
    {
        var msg = new Proto_SC_UpdatePet { KUid = uid, Index = index, Useflg = index >= 0 };
        if (index >= 0)
        {
            foreach (PROTO_PET_TYPE type in Enum.GetValues(typeof(PROTO_PET_TYPE)))
                msg.Pets.Add(new Proto_PetData { Type = type, Pet = Pets[uid][index] });
        }
        return msg;
    }
}
