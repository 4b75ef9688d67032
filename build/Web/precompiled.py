# Writes web/bin/*.compiled: one entry per precompiled class among the compiled files (pages, masters,
# ASP.global_asax), so that Mono's System.Web (web/PrecompiledApp.config) answers the class's
# AppRelativeVirtualPath with it. Usage: precompiled.py <file listing the Compile items> <output dir> <assembly>
import glob, hashlib, os, re, subprocess, sys

items, outdir, assembly = sys.argv[1:4]
# the assembly's classes by their name without the namespace
typedefs = subprocess.run(["monodis", "--typedef", os.path.join(outdir, assembly + ".dll")],
                          capture_output=True, text=True, check=True).stdout
types = {}
for full in re.findall(r"^\d+: ([\w.]+) \(", typedefs, re.M):
    types.setdefault(full.rsplit(".", 1)[-1], []).append(full)
for old in glob.glob(os.path.join(outdir, "*.compiled")):
    os.remove(old)
webroot = os.path.join(outdir, "..")
pages = []  # (virtual path, class name, the class's namespace as the file has it)
for path in open(items).read().splitlines():
    text = open(path, encoding="utf-8-sig", errors="replace").read()
    # Global.asax's class: Mono would compile web/Global.asax into a class of the same name.
    found = re.finditer(r'AppRelativeVirtualPath\s*=\s*@?"~(/[^"]+)"|^\s*public\s+class\s+global_asax\b', text, re.M)
    for m in found:
        before = text[:m.end()]
        cls = re.findall(r'^\s*(?:(?:public|internal|sealed|partial|abstract)\s+)*class\s+(\w+)', before, re.M)
        ns = re.findall(r'^\s*namespace\s+([\w.]+)', before, re.M)
        pages.append((m.group(1) or "/global.asax", cls[-1], ns[-1] if ns else ""))
# A file in web/ that inherits an ASP.* class stands for that class (one without an AppRelativeVirtualPath):
# Mono would compile it into a class of the same name.
for folder, _, files in os.walk(webroot):
    for path in [os.path.join(folder, f) for f in files if f.endswith((".aspx", ".master", ".ascx", ".ashx"))]:
        m = re.search(r'<%@[^%]*Inherits="ASP\.(\w+)"', open(path, encoding="utf-8-sig", errors="replace").read())
        if m:
            pages.append(("/" + os.path.relpath(path, webroot), m.group(1), "ASP"))
seen = {}
for vpath, cls, ns in pages:
    named = (ns + "." if ns else "") + cls
    built = types.get(cls, [])
    if not built:
        continue
    type_name = named if named in built else built[0]
    if vpath.lower() in seen:
        if seen[vpath.lower()] != type_name:
            print(f"precompiled.py: {vpath} is {seen[vpath.lower()]}, not also {type_name}")
        continue
    seen[vpath.lower()] = type_name
    result = {".asax": "8", ".ashx": "2"}.get(os.path.splitext(vpath)[1].lower(), "3")
    name = os.path.basename(vpath) + "." + hashlib.md5(vpath.lower().encode()).hexdigest()[:8] + ".compiled"
    # The marker file a precompiled site has at the page's path: Global.asax sends requests for files that
    # aren't there to 404.aspx.
    marker = os.path.join(outdir, "..", vpath.lstrip("/"))
    if result != "8" and not os.path.exists(marker):
        os.makedirs(os.path.dirname(marker), exist_ok=True)
        with open(marker, "w") as f:
            f.write("This is a marker file of a precompiled page; its class is in web/bin.\n")
    with open(os.path.join(outdir, name), "w") as f:
        f.write('<?xml version="1.0" encoding="utf-8"?>\n'
                f'<preserve resultType="{result}" virtualPath="{vpath}" hash="1" filehash="1" flags="110000" '
                f'assembly="{assembly}" type="{type_name}">\n</preserve>\n')
