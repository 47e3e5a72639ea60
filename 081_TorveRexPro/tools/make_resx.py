#!/usr/bin/env python3
"""Writes an empty .resx beside each form/control whose designer code reads resources.GetObject
(the form's own .resx is not in the repository) and prints the csproj lines that embed it under
the name ComponentResourceManager looks for (Namespace.Class.resources)."""
import os, re, sys
root = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..')
src = os.path.join(root, 'src')
tmpl = open(os.path.join(root, '..', '013_TalreNex', 'src', 'DisclaimerForm.resx'), encoding='utf-8').read()
rx = re.compile(r'ComponentResourceManager\(typeof\(([A-Za-z0-9_.]+)\)\)')
seen = {}
for d, _, fs in os.walk(src):
    for f in sorted(fs):
        if not f.endswith('.cs'):
            continue
        p = os.path.join(d, f)
        t = open(p, encoding='utf-8-sig', errors='replace').read()
        for m in rx.finditer(t):
            cls = m.group(1).split('.')[-1]
            ns = re.search(r'namespace\s+([A-Za-z0-9_.@]+)', t)
            full = (ns.group(1).replace('@', '') + '.' + cls) if ns else cls
            if full in seen:
                continue
            rel = os.path.relpath(d, root).replace(os.sep, '/')
            resx = rel + '/' + cls + '.resx'
            if os.path.exists(os.path.join(root, resx)) and resx not in [v for v in seen.values()]:
                pass
            elif resx in seen.values():
                resx = rel + '/' + full.replace('.', '_') + '.resx'
            seen[full] = resx
for full, resx in sorted(seen.items(), key=lambda kv: kv[1]):
    path = os.path.join(root, resx)
    if not os.path.exists(path):
        open(path, 'w', encoding='utf-8').write(tmpl)
    print('    <EmbeddedResource Update="%s" LogicalName="%s.resources" />' % (resx, full))
