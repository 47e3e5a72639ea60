#!/usr/bin/env python3
"""Build helper: builds 081 and moves each file that still fails to compile into the csproj's
Compile Remove list (with the first missing name as the reason), until the project builds.
`prune.py --retry` first clears that list (keeping hand-written entries), so files come back
as the projects they need grow."""
import os, re, subprocess, sys
root = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
proj = os.path.join(root, '081_TorveRexPro.csproj')
BEGIN, END = '    <!-- pruned: BEGIN -->', '    <!-- pruned: END -->'

def read():
    return open(proj, encoding='utf-8').read()

def set_block(lines):
    t = read()
    i, j = t.index(BEGIN) + len(BEGIN), t.index(END)
    t = t[:i] + '\n' + ''.join(l + '\n' for l in lines) + t[j:]
    open(proj, 'w', encoding='utf-8').write(t)

def block():
    t = read()
    i, j = t.index(BEGIN) + len(BEGIN), t.index(END)
    return [l for l in t[i:j].split('\n') if l.strip()]

def own_names():
    names = set()
    for d, _, fs in os.walk(os.path.join(root, 'src')):
        for f in fs:
            if f.endswith('.cs'):
                s = open(os.path.join(d, f), encoding='utf-8-sig', errors='replace').read()
                names.update(re.findall(r'\b(?:class|enum|struct|interface|delegate \w+)\s+(\w+)', s))
                names.update(re.findall(r'^\s*(?:public|private|protected|internal)[\w<>\[\], .?]*?\s(\w+)\s*(?:;|=|\(|\{)', s, re.M))
    return names
OWN = own_names()

def reason(code, msg):
    r = reason0(code, msg)
    m = re.match(r'needs ([\w.]+) \(missing', r)
    if m and (m.group(1).split('.')[-1] in OWN or m.group(1).split('.')[0] in OWN):
        return 'needs %s (declared in a file still out)' % m.group(1)
    return r

def reason0(code, msg):
    m = re.search(r"The type or namespace name '(\w+)' does not exist in the namespace '([\w.@]+)'", msg)
    if m: return 'needs %s.%s (missing)' % (m.group(2), m.group(1))
    m = re.search(r"The type or namespace name '(\w+)' could not be found", msg)
    if m: return 'needs %s (missing)' % m.group(1)
    m = re.search(r"'([\w.<>@]+)' does not contain a definition for '(\w+)'", msg)
    if m: return 'needs %s.%s (missing member)' % (m.group(1), m.group(2))
    m = re.search(r"The name '(\w+)' does not exist in the current context", msg)
    if m: return 'needs %s (missing)' % m.group(1)
    return '%s: %s' % (code, msg.replace('--', '-').strip())

def build():
    r = subprocess.run(['dotnet', 'build', proj, '--no-restore', '-p:BuildProjectReferences=false', '-v:q', '-nologo'],
                       capture_output=True, text=True, cwd=root)
    errs = {}
    with open('/tmp/081_allerrs.txt', 'a') as log:
        log.write(r.stdout)
    for l in r.stdout.splitlines():
        m = re.match(r'(.+?)\((\d+),(\d+)\): error (CS\d+): (.*) \[', l)
        if not m: continue
        f = os.path.relpath(m.group(1), root).replace(os.sep, '/')
        if not f.startswith('src/'): continue
        errs.setdefault(f, (m.group(4), m.group(5)))
    ok = 'Build succeeded' in r.stdout or (r.returncode == 0)
    return ok, errs, r.stdout

if '--retry' in sys.argv:
    set_block([])
for it in range(60):
    ok, errs, out = build()
    if ok:
        print('builds; %d files pruned' % len(block())); break
    if not errs:
        print(out[-3000:]); sys.exit(1)
    lines = block()
    for f, (c, msg) in sorted(errs.items()):
        lines.append('    <Compile Remove="%s" />  <!-- %s -->' % (f, reason(c, msg)))
    set_block(lines)
    print('iteration %d: %d files out this round, %d total' % (it, len(errs), len(lines)), flush=True)
