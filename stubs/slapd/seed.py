# Completes the seed LDIF of the directory stand-in (stubs/start) as Active Directory fills in an entry:
# distinguishedName, name (the RDN value) and objectGUID (16 octets, from the readable "guid:" line, in .NET's
# Guid.ToByteArray order). Writes the entries below the suffix given as argument. An entry with "bulk: N" gets N
# mail-enabled contacts below it (the OU for the trial limit).
import sys, uuid, base64

def emit(lines):
    dn = lines[0][4:]
    out = [lines[0], "distinguishedName: " + dn, "name: " + dn.split(",")[0].split("=", 1)[1]]
    for line in lines[1:]:
        key, _, value = line.partition(": ")
        if key == "guid":
            line = "objectGUID:: " + base64.b64encode(uuid.UUID(value).bytes_le).decode()
        elif key == "bulk":
            continue
        out.append(line)
    print("\n".join(out) + "\n")
    for line in lines:
        if line.startswith("bulk: "):
            for i in range(1, int(line[6:]) + 1):
                emit(["dn: CN=Bulk Contact %02d,%s" % (i, dn), "objectClass: top", "objectClass: person",
                      "objectClass: organizationalPerson", "objectClass: contact", "cn: Bulk Contact %02d" % i,
                      "displayName: Bulk Contact %02d" % i, "mail: bulk%02d@bulk.example" % i,
                      "targetAddress: SMTP:bulk%02d@bulk.example" % i, "guid: c0000000-0000-4000-8000-0001%08d" % i])

for block in sys.stdin.read().split("\n\n"):
    lines = [l for l in block.splitlines() if l and not l.startswith("#")]
    if lines and lines[0].lower().endswith(sys.argv[1].lower()):
        emit(lines)
